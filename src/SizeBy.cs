public enum SizeBy { Width, Height }
