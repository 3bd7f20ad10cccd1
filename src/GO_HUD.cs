/// <summary>
/// Controls the two-state menu toggle stored in the static GameManager.go_hud. It follows the same
/// flow: Start shows the matching texture, OnMouseUp steps the value by the button's name, wraps it
/// and saves it, and Update drives fade while fading is true.
/// </summary>
[System.Serializable]
public class GO_HUD : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D item0;
	public UnityEngine.Texture2D item1;
	public UnityEngine.Transform item;
	private UnityEngine.Texture2D itemFade;
	private bool fading = false;
	
	public void Start()
	{
		if ( GameManager.go_hud == 0 )
		{
			item.guiTexture.texture = item0;
		}
		else
		{
			if ( GameManager.go_hud == 1 )
			{
				item.guiTexture.texture = item1;
			}
		}
		// Records the texture now shown as the fade target; a stored value other than 0 or 1 keeps
		// the scene's texture.
		itemFade = (UnityEngine.Texture2D)item.guiTexture.texture;
	}
	
	public void OnMouseUp()
	{
		if ( GameManager.instance.can_sfx() )
		{
			item.audio.Play();
		}
		// The arrow's GameObject name picks the direction; any other name leaves the value as it
		// is.
		if ( name == "menu_arrow_left6_off" )
		{
			GameManager.go_hud--;
		}
		if ( name == "menu_arrow_right6_off" )
		{
			GameManager.go_hud++;
		}
		// Keeps the value in 0..1 by wrapping, so the arrows cycle: 0 goes to 1 and back.
		if ( GameManager.go_hud > 1 )
		{
			GameManager.go_hud = 0;
		}
		if ( GameManager.go_hud < 0 )
		{
			GameManager.go_hud = 1;
		}
		if ( GameManager.go_hud == 0 )
		{
			item.guiTexture.texture = item0;
		}
		else
		{
			if ( GameManager.go_hud == 1 )
			{
				item.guiTexture.texture = item1;
			}
		}
		// Persists under "go_hud".
		UnityEngine.PlayerPrefs.SetInt("go_hud", GameManager.go_hud);
	}
	
	public void Update()
	{
		if ( fading )
		{
			fade(item.guiTexture, itemFade);
		}
	}
	
	/// <summary>
	/// Alpha falls by five times the frame time until the texture can swap, then rises back by the
	/// same rate.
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
				// The swap happens at zero alpha, so the old image is fully hidden first.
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
				// Clamps alpha to 1 and clears fading, stopping further calls from Update.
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
