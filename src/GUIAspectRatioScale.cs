/*
 * Sizes a GUITexture as a percentage of screen width or height while keeping the texture's aspect
 * ratio. It falls back to a 0.1 scale when no named texture is set.
 */
using UnityEngine;

public class GUIAspectRatioScale : MonoBehaviour 
{
	public SizeBy sizeBy;
	public float sizePercent;
	
	private Vector2 scaleOnRatio1 = new Vector2(0.1f, 0.1f);
	
	void Start()
	{
		if(GUITextureExist()) {
			Texture2D texture = (Texture2D)GetComponent<GUITexture>().texture;
			float percent = sizePercent * 0.01f;
			if(sizeBy == SizeBy.Width) {
				// For example, sizePercent 20 on a 200x100 texture gives (0.2, 0.1) before the
				// screen correction.
				scaleOnRatio1 = new Vector2(percent, percent * ((float)texture.height / (float)texture.width));	
			} else if(sizeBy == SizeBy.Height) {
				scaleOnRatio1 = new Vector2(percent * ((float)texture.width / (float)texture.height), percent);	
			}
		}
		
		SetScale();
		
	}
	
	
	void SetScale()
	{
		float r = (float)Screen.width / (float)Screen.height;
		// GUI scale is a fraction of each screen axis, so y is multiplied by width/height. On an
		// 800x400 screen, (0.2, 0.1) becomes (0.2, 0.2), a 160x80 pixel area that matches the 2:1
		// texture.
		transform.localScale = new Vector3(scaleOnRatio1.x, ( r ) * scaleOnRatio1.y, 1);
	}

	private bool GUITextureExist()
	{
		bool result = false;
		if(guiTexture && guiTexture.texture != null && !guiTexture.texture.name.Equals(string.Empty)) {
			result = true;
		}

		return result;
	}
}
