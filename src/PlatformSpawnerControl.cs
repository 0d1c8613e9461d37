using UnityEngine;

/// <summary>
/// On "PlatformsAndBackground": places the stage's platform sections under it, one after another ahead of the
/// running player, and counts each in GameSceneController.spawnedPlatformsCount, from which the stage's phase
/// follows. The level's first section is in the scene, so the count starts at 1.
/// </summary>
[System.Serializable]
public class PlatformSpawnerControl : MonoBehaviour {

	public Transform[] platforms;
	// The section with the underwater triggers; left empty on a level without water.
	public Transform underwaterEntrance;
	// Every section is this long along x, the first one starting at this object's x.
	public float platformLength = 10f;

	private GameSceneController gameControl;
	private Transform playerTransform;
	private float nextPlatformX;
	private bool bossTriggerPlaced;

	void Start () {
		gameControl = (GameSceneController)GameObject.Find("GameSceneManager").GetComponent(typeof(GameSceneController));
		playerTransform = GameObject.FindWithTag("Player").transform;
		nextPlatformX = transform.position.x + platformLength;
	}

	void Update () {
		// Once the boss phase begins, the scene's boss start trigger goes to the start of the next section, so the
		// player meets it ahead.
		if (!bossTriggerPlaced && (gameControl.currentPhase == "BossFight" || gameControl.currentPhase == "FakeBossFight")) {
			bossTriggerPlaced = true;
			Transform bossTrigger = ((BenjaminStartControl)FindObjectOfType(typeof(BenjaminStartControl))).transform;
			bossTrigger.position = new Vector3(nextPlatformX, bossTrigger.position.y, bossTrigger.position.z);
		}

		// The next section is placed once the player runs onto the last one placed.
		if (playerTransform.position.x < nextPlatformX - platformLength)
			return;

		Transform prefab = platforms[Random.Range(0, platforms.Length)];
		// Only the first phase has the entrance; a stage resumed from the water starts at Phase2.
		if (underwaterEntrance && gameControl.currentPhase == "" && gameControl.spawnedPlatformsCount + 1 == gameControl.underwaterEntrancePosition)
			prefab = underwaterEntrance;
		Transform platform = (Transform)Instantiate(prefab, new Vector3(nextPlatformX, transform.position.y, transform.position.z), Quaternion.identity);
		platform.parent = transform;
		nextPlatformX += platformLength;
		gameControl.spawnedPlatformsCount++;
	}
}
