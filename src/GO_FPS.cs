/// <summary>
/// Options toggle for GameManager.go_fps. It shows item0 for 0 and item1 for 1, and any other value
/// leaves the picture unchanged.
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
		int GO_FPSNum = GameManager.go_fps;
		if ( GO_FPSNum == 0 )
		{
			item.guiTexture.texture = item0;
		}
		else
		{
			if ( GO_FPSNum == 1 )
			{
				item.guiTexture.texture = item1;
			}
		}
		// itemFade records the picture chosen at start, which is the target the fade runs towards.
		itemFade = (UnityEngine.Texture2D)((UnityEngine.Texture2D)item.guiTexture.texture);
		return;
	}
	
	public void OnMouseUp()
	{
		if ( GameManager.instance.can_sfx() )
		{
			item.audio.Play();
		}
		// The object's own name decides the step direction, so one script serves both the left and
		// right arrows.
		if ( System.Convert.ToBoolean(((UnityEngine.Object)this).name == "menu_arrow_left4_off") )
		{
			GameManager.go_fps--;
		}
		if ( System.Convert.ToBoolean(((UnityEngine.Object)this).name == "menu_arrow_right4_off") )
		{
			GameManager.go_fps++;
		}
		// Wraps the value so it always stays 0 or 1. Stepping right from 1 gives 0, and stepping
		// left from 0 gives 1.
		if ( GameManager.go_fps > 1 )
		{
			GameManager.go_fps = 0;
		}
		if ( GameManager.go_fps < 0 )
		{
			GameManager.go_fps = 1;
		}
		int GO_FPSNum = GameManager.go_fps;
		if ( GO_FPSNum == 0 )
		{
			item.guiTexture.texture = item0;
		}
		else
		{
			if ( GO_FPSNum == 1 )
			{
				item.guiTexture.texture = item1;
			}
		}
		// Saved under "go_fps" on every click, even when the name matched neither arrow.
		UnityEngine.PlayerPrefs.SetInt("go_fps", GameManager.go_fps);
		return;
	}
	
	public void Update()
	{
		if ( fading )
		{
			fade(item.guiTexture, itemFade);
		}
		return;
	}
	
	/// <summary>
	/// Fades alpha out at 5 per second (about 0.2 s from full), swaps to the target picture, and
	/// fades back in. It then pins alpha at 1 and clears fading.
	/// </summary>
	public void fade(object item, object fadeto)
	{
		UnityEngine.GUITexture guiItem = (UnityEngine.GUITexture)item;
		UnityEngine.Texture fadeTexture = (UnityEngine.Texture)fadeto;
		if ( fadeTexture != guiItem.texture )
		{
			if ( System.Convert.ToBoolean(guiItem.color.a > (float)0) )
			{
				UnityEngine.Color color = guiItem.color;
				float a = (float)color.a;
				float num = (float)UnityEngine.Time.deltaTime;
				a -= (float)(num * (float)5);
				UnityEngine.Color a0;
				guiItem.color = a0 = ((UnityEngine.Color)color);
				UnityEngine.Color color0 = a0;
				color0.a = a;
				UnityEngine.Color c;
				guiItem.color = c = color0;
			}
			else
			{
				guiItem.texture = fadeTexture;
			}
		}
		if ( fadeTexture == guiItem.texture )
		{
			if ( System.Convert.ToBoolean(guiItem.color.a < (float)1) )
			{
				UnityEngine.Color a1 = guiItem.color;
				float a2 = (float)a1.a;
				float num0 = (float)UnityEngine.Time.deltaTime;
				a2 += (float)(num0 * (float)5);
				UnityEngine.Color a3;
				guiItem.color = a3 = ((UnityEngine.Color)a1);
				UnityEngine.Color color1 = a3;
				color1.a = a2;
				UnityEngine.Color c0;
				guiItem.color = c0 = color1;
			}
			else
			{
				fading = false;
				UnityEngine.Color a4 = guiItem.color;
				a4.a = 1;
				UnityEngine.Color a5;
				guiItem.color = a5 = ((UnityEngine.Color)a4);
				UnityEngine.Color color2 = a5;
				color2.a = 1;
				UnityEngine.Color c1;
				guiItem.color = c1 = color2;
			}
		}
		return;
	}
	
	public void Main()
	{
		return;
	}
	
}
