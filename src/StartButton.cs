/*
 * Main-menu start button: plays a click sound, shows a loading image, clears GameManager's
 * per-game statics, sets shield time from difficulty, stores the chosen arena and loads the level
 * named in GameManager.whichLevel. The reset list matches ScorePlayButton.StartAgain.
 */
using UnityEngine;

[System.Serializable]
public class StartButton : MonoBehaviour {
    
    public Texture2D loadingText;
    public GameObject GUIBackground;
    public  void OnMouseDown () {
	// Normal time is restored before anything else.
	Time.timeScale = 1;

	if ( GameManager.instance.can_sfx() ) {
	    audio.Play();
	}
	
	// The cursor stays hidden into the loaded level.
	Screen.showCursor = false;
	
	// display loading image

	GUIBackground.guiTexture.texture = loadingText;

	// z 10 puts the background in front of lower-z GUI elements, so the loading image shows over
	// the menu.
	int z = 10;
	Vector3 pos = GUIBackground.transform.position;
	pos.z = z;
	GUIBackground.transform.position = pos;

	// From here on, flags go to false and counters and score totals go to 0.
	GameManager.canPlay = false;
	GameManager.pausing = false;
	GameManager.ready = false;
	GameManager.timeAdded = 0;
	GameManager.realTime = 0;
	GameManager.playerDead = false;
	
	GameManager.gameScore = 0;
	GameManager.playerScore = 0;
	GameManager.playerProjectileInFlight = false;
	
	GameManager.scoreSet = false;
	GameManager.lastStanding = 0;
		
	GameManager.playWhichTurretSound = "";
		
	GameManager.selectPlayer = false;
	GameManager.playerSelected = false;
	GameManager.youWon = false;
	GameManager.gameOver = false;
	
	GameManager.scoreTurretsFought = 0;
	GameManager.scoreTurretsDestroyed = 0;
	GameManager.scoreTimeLasted = 0;
	GameManager.scoreGameScore = 0;
	GameManager.scoreLastStanding = 0;	
	GameManager.scoreTurretsKilled = 0;
	GameManager.scorePlusTimeTaken = 0;
	GameManager.scoreFinalScore = 0;
	
	GameManager.scoreBombers = 0;
	GameManager.scoreDropships = 0;
	GameManager.scoreHBunkers = 0;
	GameManager.scoreMBunkers = 0;
	GameManager.scoreCBunkers = 0;	
	GameManager.scoreSBunkers = 0;

	GameManager.storePRotationState = false;
	GameManager.storeHRotationState = false;
	
	GameManager.storeMuzzState = false;
	GameManager.pitchReset = false;
	GameManager.headingReset = false;
	GameManager.muzzReset = false;
	
	GameManager.grabbedBonusIconsGOs = false;
	
	GameManager.healthBunkerCount = 0;
	GameManager.nukeBunkerCount = 0;
	GameManager.nukeEnabled = false;
	
	GameManager.bonusBunkerCount = 0;
	GameManager.nukeAvailable = 0;
	GameManager.missileAvailable = 0;

	GameManager.shieldAvailable = false;
	GameManager.shieldState = false;
	GameManager.shieldBunkerCount = 0;
	
	// dropshipMax is reset to 6, not to 0.
	GameManager.dropshipMax = 6;
	GameManager.dropshipActive = false;    
	GameManager.gameOver = false;
	GameManager.playerFired = false;
	
	GameManager.megahealthAvailable = false;
	
	GameManager.dropshipsDestroyed = 0;
	GameManager.bombersDestroyed = 0;
	
	GameManager.bunkerMDestroyed = 0;
	GameManager.bunkerMiDestroyed = 0;
	GameManager.bunkerMHDestroyed = 0;
	GameManager.bunkerSDestroyed = 0;
	GameManager.bunkerHDestroyed = 0;
	GameManager.bunkerCDestroyed = 0;
	
	GameManager.enemiesDestroyed = 0;
	GameManager.enemiesFought = 0;
	GameManager.radiusblastHits = 0;
	GameManager.directHits = 0;
	GameManager.shotsFired = 0;
	
	// Empties the CPU turret table left by any earlier game.
	GameManager.cpuTurretTable.Clear();

	// Difficulty 0 and 1 give 7, 2 gives 6, 3 and 4 give 5; any other value keeps the old
	// shieldTime.
	int  curDifficulty = GameManager.sel_diff;

	// set shield time per difficulty level
	if ( curDifficulty == 0 ) {
	    GameManager.shieldTime = 7;
	}
	else
	if ( curDifficulty == 1 ) {
	    GameManager.shieldTime = 7;
	}
	else
	if ( curDifficulty == 2 ) {
	    GameManager.shieldTime = 6;
	}
	else
	if ( curDifficulty == 3 ) {
	    GameManager.shieldTime = 5;
	}
	else
	if ( curDifficulty == 4 ) {
	    GameManager.shieldTime = 5;
	}

	// Saves GameManager.sel_env under the Game Arena key before the preferences are checked.
	PlayerPrefs.SetInt("Game Arena", GameManager.sel_env);

	GameManager.instance.ArePrefsSet();
	// Called after all resets so the new level reads cleared statics.
	Application.LoadLevel(GameManager.whichLevel);


    }
    
    public void Main () {

    }
}
