/// <summary>
/// Drives a two-state menu toggle whose value is kept in the static GameManager.go_fps. Start shows
/// the texture that matches the stored value, and each mouse release steps the value down or up
/// according to this GameObject's name, wraps it into 0..1, swaps the texture and saves it to
/// PlayerPrefs. While fading is set, Update calls fade each frame to cross-fade the GUITexture
/// alpha toward itemFade.
/// </summary>
[System.Serializable]
public class GO_FPS : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D item0;
	public UnityEngine.Texture2D item1;
	public UnityEngine.Transform item;
	private UnityEngine.Texture2D itemFade;
	private bool fading = false;
	
	public void Start()
	{
		if ( GameManager.go_fps == 0 )
		{
			item.guiTexture.texture = item0;
		}
		else
		{
			if ( GameManager.go_fps == 1 )
			{
				item.guiTexture.texture = item1;
			}
		}
		// itemFade takes whatever texture is now shown; a value other than 0 or 1 leaves the
		// texture assigned in the scene.
		itemFade = (UnityEngine.Texture2D)item.guiTexture.texture;
	}
	
	public void OnMouseUp()
	{
		if ( GameManager.instance.can_sfx() )
		{
			item.audio.Play();
		}
		// The two names pick the direction; any other name changes nothing but still wraps and
		// saves the current value.
		if ( name == "menu_arrow_left4_off" )
		{
			GameManager.go_fps--;
		}
		if ( name == "menu_arrow_right4_off" )
		{
			GameManager.go_fps++;
		}
		// Wraps around: 1 plus one gives 2, which becomes 0; 0 minus one gives -1, which becomes
		// 1.
		if ( GameManager.go_fps > 1 )
		{
			GameManager.go_fps = 0;
		}
		if ( GameManager.go_fps < 0 )
		{
			GameManager.go_fps = 1;
		}
		if ( GameManager.go_fps == 0 )
		{
			item.guiTexture.texture = item0;
		}
		else
		{
			if ( GameManager.go_fps == 1 )
			{
				item.guiTexture.texture = item1;
			}
		}
		// Saved under the key "go_fps" so the choice survives a restart.
		UnityEngine.PlayerPrefs.SetInt("go_fps", GameManager.go_fps);
	}
	
	public void Update()
	{
		if ( fading )
		{
			fade(item.guiTexture, itemFade);
		}
	}
	
	/// <summary>
	/// A frame time of 0.02 s moves alpha by 0.1 per frame, so fading out takes about ten frames
	/// and fading in about ten more.
	/// </summary>
	public void fade(object item, object fadeto)
	{
		UnityEngine.GUITexture guiItem = (UnityEngine.GUITexture)item;
		UnityEngine.Texture fadeTexture = (UnityEngine.Texture)fadeto;
		if ( fadeTexture != guiItem.texture )
		{
			if ( guiItem.color.a > 0 )
			{
				UnityEngine.Color color = guiItem.color;
				color.a -= UnityEngine.Time.deltaTime * 5;
				guiItem.color = color;
			}
			else
			{
				// Swaps only once alpha is at or below zero, so the swap itself is never visible.
				guiItem.texture = fadeTexture;
			}
		}
		if ( fadeTexture == guiItem.texture )
		{
			if ( guiItem.color.a < 1 )
			{
				UnityEngine.Color color = guiItem.color;
				color.a += UnityEngine.Time.deltaTime * 5;
				guiItem.color = color;
			}
			else
			{
				// Ends the fade and pins alpha to exactly 1, since the last step can overshoot.
				fading = false;
				UnityEngine.Color color = guiItem.color;
				color.a = 1;
				guiItem.color = color;
			}
		}
	}
	
	public void Main()
	{
	}
	
}
