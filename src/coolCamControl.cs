[System.Serializable]
public partial class coolCamControl : UnityEngine.MonoBehaviour
{
	private UnityEngine.Transform projectile;
	private UnityEngine.Transform enemytolookat;
	private UnityEngine.GameObject coolHUD;
	private UnityEngine.GameObject noiseCam;
	/// <summary>
	/// Half the camera viewport's width and height; xMid is moved left by a further 0.02.
	/// </summary>
	private float yMid = 0;
	private float xMid = 0;
	private bool killingMe = false;
	/// <summary>
	/// Height added above the projectile; grows by 0.1 per fixed step until it reaches 6, about
	/// sixty steps.
	/// </summary>
	private float deltaUp = 0;
	public UnityEngine.Camera cam;
	
	private UnityEngine.Transform myT;
	
	public void Start()
	{
		myT = gameObject.transform;
		// Each lookup runs once here, so each tagged object has to exist when Start runs.
		projectile = UnityEngine.GameObject.FindWithTag("Projectile").transform;
		coolHUD = UnityEngine.GameObject.FindWithTag("coolCamHUD");
		noiseCam = UnityEngine.GameObject.Find("/GUI/noiseCamera");
		// Depth 1 draws this camera after cameras with lower depth.
		cam.depth = 1;
		yMid = (cam.rect.yMax - cam.rect.yMin) / 2;
		xMid = (cam.rect.xMax - cam.rect.xMin) / 2 - 0.02F;
		// Keeps the original HUD color so that levels other than 1 to 3 get it back.
		UnityEngine.Color c = coolHUD.guiText.material.color;
		int whichLevelNum = GameManager.instance.LevelNum(GameManager.whichLevel);
		if ( whichLevelNum == 1 )
		{
			coolHUD.guiText.material.color = UnityEngine.Color.black;
		}
		else
		{
			if ( whichLevelNum == 2 )
			{
				coolHUD.guiText.material.color = UnityEngine.Color.black;
			}
			else if ( whichLevelNum == 3 )
			{
				coolHUD.guiText.material.color = UnityEngine.Color.black;
			}
			else
			{
				coolHUD.guiText.material.color = c;
			}
		}
		// Whatever color was picked, the HUD text is set to 60% opacity.
		UnityEngine.Color color = coolHUD.guiText.material.color;
		color.a = 0.6f;
		coolHUD.guiText.material.color = color;
	}
	
	public void FixedUpdate()
	{
		// Follows only while a projectile and at least one turret entry exist and killingMe is
		// false.
		if ( projectile && GameManager.cpuTurretTable.Count > 0 && !killingMe )
		{
			enemytolookat = FindClosestEnemy();
			if ( enemytolookat )
			{
				float dist = UnityEngine.Vector3.Distance(enemytolookat.position, projectile.position);
				// Within 10 units the camera stops following but still turns toward the enemy.
				if ( dist > 10 )
				{
					// Snaps to the projectile, then raises the camera by the current deltaUp.
					myT.position = projectile.position;
					UnityEngine.Vector3 position = myT.position;
					position.y += deltaUp;
					myT.position = position;
					if ( deltaUp < 6 )
					{
						deltaUp += 0.1F;
					}
				}
				myT.LookAt(enemytolookat);
			}
		}
		else
		{
			// killme is started only while killingMe is false.
			if ( !killingMe )
			{
				StartCoroutine_Auto(killme());
			}
		}
	}
	
	public UnityEngine.Transform FindClosestEnemy()
	{
		// Linear search for the nearest "cpu"-tagged object, measured from this camera rather than
		// from the projectile.
		UnityEngine.GameObject[] gos = UnityEngine.GameObject.FindGameObjectsWithTag("cpu");
		UnityEngine.Transform closest = null;
		float distance = UnityEngine.Mathf.Infinity;
		for (int index = 0; index < gos.Length; ++index)
		{
			float curDistance = UnityEngine.Vector3.Distance(gos[index].transform.position, myT.position);
			if ( curDistance < distance )
			{
				closest = gos[index].transform;
				distance = curDistance;
			}
		}
		// With no tagged objects, closest stays null, null is returned and the HUD text is left as
		// it was.
		if ( closest && GameManager.cpuTurretTable.Count > 0 )
		{
			CPUTowerGameLogic cpuStats = (CPUTowerGameLogic)closest.root.GetComponent(typeof(CPUTowerGameLogic));
			// As a side effect, shows the target root's tag and its armour percentage on the HUD.
			coolHUD.guiText.text = closest.root.tag + "\nArmor: " + cpuStats.howMuchArmour + "%";
			return closest;
		}
		else
		{
			return null;
		}
	}
	
	public void Main()
	{
	}
	
}
