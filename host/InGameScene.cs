/*
 * Builds the InGame scene's match objects in code, placing each at a fixed world position and
 * wiring it into the script fields an Inspector would otherwise fill. Build creates everything in
 * one pass using four helpers: Obj makes a named, tagged, layered object, Box and Sphere add sized
 * colliders, and Clip makes an empty named clip with a set length and wrap mode. Trigger colliders
 * are the volumes the scripts test the ball or batsman against; solid ones are the ground, the
 * pitch, the ball, the striker and the stumps. Build looks up the HUD by name, so the InGame UI
 * must already exist when it runs.
 */
using UnityEngine;

/// <summary>
/// The InGame scene's match objects, as the scene hands them to the scripts: the controller, the
/// players, the ball and its cursor, the stumps, the fielders and the tagged volumes the ball and
/// the batsman test for, with the Inspector values the scripts need. The pitch runs along z: the
/// bowler releases at z 0, the striker stands at z 20 and the keeper at z 23. The objects carry
/// no rule; the scripts move them.
/// </summary>
public static class InGameScene
{
	/// <summary>
	/// Unity's built-in Ignore Raycast layer, so default-mask raycasts pass through every trigger
	/// volume placed on it.
	/// </summary>
	const int IgnoreRaycast = 2;
	/// <summary>
	/// Layer shared by the striker's body and the LEFT, RIGHT and FRONT_SIDE boxes.
	/// </summary>
	const int SideMarkers = 11;

	public static void Build()
	{
		// The camera sits 14 units up and 10 behind the bowler's end, aimed at a point 14 along
		// the pitch.
		GameObject cameraObject = Obj("Main Camera", new Vector3(0, 14, -10), null);
		cameraObject.tag = "MainCamera";
		cameraObject.AddComponent<Camera>();
		cameraObject.transform.LookAt(Obj("camera target", new Vector3(0, 0, 14), null).transform);

		// Ground and pitch: the pitch is the surface the ball bounces on first. Under it, from in front
		// of the bowler to the keeper, lies the strip the delivery runs on, a collider apart from the
		// outfield around it, so a ball hit along the strip touches the outfield anew when it leaves it.
		Box(Obj("Ground", new Vector3(0, -1, 12), null, "Ground"), new Vector3(4, 2, 20), false);
		// Each row is centre x, centre z, width and depth. Left box: x -100..-2; right box: x
		// 2..100, both over z -80..120. The front and back boxes span x -2..2, over z -80..2 and
		// 22..120. With the strip at z 2..22, the five boxes tile one square with no gaps.
		float[,] outfield = { { -51, 20, 98, 200 }, { 51, 20, 98, 200 }, { 0, -39, 4, 82 }, { 0, 71, 4, 98 } };
		for(int i = 0; i < 4; i++)
			Box(Obj("Ground", new Vector3(outfield[i, 0], -1, outfield[i, 1]), null, "Ground"), new Vector3(outfield[i, 2], 2, outfield[i, 3]), false);
		// The pitch spans z -2..22 with its top at y 0. The ground boxes (centre -1, height 2)
		// also top out at 0, so the surfaces are level.
		GameObject pitch = Obj("Pitch", new Vector3(0, -0.25f, 10), null, "Ground");
		Box(pitch, new Vector3(4, 0.5f, 24), false);

		GameObject indicatorObject = Obj("BallIndicator", Vector3.zero, null);
		BallIndicatorScript indicator = indicatorObject.AddComponent<BallIndicatorScript>();
		// The bounds of the bowling speed the indicator works with.
		indicator.bowlingMaxSpeed = 34;
		indicator.bowlingMinSpeed = 24;
		// Ordered from fullest to shortest: a yorker pitches at z 18, two units short of the
		// striker, and a bouncer at z 7.
		indicator.BallLengthTypes = new Transform[] {
			Obj("YORKER", new Vector3(0, 0, 18), null).transform,
			Obj("FULL_PITCHED", new Vector3(0, 0, 16), null).transform,
			Obj("GOOD_LENGTH", new Vector3(0, 0, 13), null).transform,
			Obj("SHORT_PITCHED", new Vector3(0, 0, 10), null).transform,
			Obj("BOUNCER", new Vector3(0, 0, 7), null).transform };
		GameObject arrows = Obj("BallDirectionArrows", Vector3.zero, null);
		// Five empty children under one parent, so the indicator can handle the arrows as a single
		// object.
		for(int i = 0; i < 5; i++)
			Obj("arrow" + i, Vector3.zero, arrows.transform);
		indicator.ballDirectionarrows = arrows;
		indicator.ballindicatorObject = Obj("BallIndicatorGauge", Vector3.zero, null).AddComponent<UnityEngine.UI.Image>();

		// The ball cursor: the root is the target the ball steers to; its child is the mark the
		// player drags.
		GameObject cursor = Obj("BallCursor", new Vector3(0, 0, 13), null, "Ball_Cursor", IgnoreRaycast);
		// The cursor's trigger sphere sits on Ignore Raycast, so default raycasts pass through it.
		Sphere(cursor, 0.6f, true);
		BallCursor ballCursor = cursor.AddComponent<BallCursor>();
		ballCursor.xLimit = 2;
		ballCursor.yLimit = 18;
		cursor.AddComponent<Renderer>();
		cursor.AddComponent<Ball_Cursor_Animate>();
		// Because the mark is the cursor's child, it moves with the cursor root; the Player tag
		// sets it apart from the root.
		GameObject mark = Obj("BallCursorMark", new Vector3(0, 0, 13), cursor.transform, "Player");
		mark.AddComponent<Renderer>();
		Sphere(mark, 0.5f, true);
		Obj("TapControl", Vector3.zero, null).AddComponent<TapControl>();
		Obj("Swipe_Direction_Indicator", new Vector3(0, 1, 20), null);
		SwipeTrail trail = Obj("SwipeTrail", Vector3.zero, null).AddComponent<SwipeTrail>();
		trail.TrailCamera = cameraObject.GetComponent<Camera>();
		GameObject particle = new GameObject("SwipeParticle");
		particle.AddComponent<TrailRenderer>();
		trail.swipeParticle = particle.transform;

		// The striker, with the side markers his shots are chosen by and the shot colliders.
		Obj("RH_BatsMan_idle_Pos", new Vector3(-0.7f, 0, 20), null, "RH_BatsMan_idle_Pos");
		Obj("LH_BatsMan_idle_Pos", new Vector3(0.7f, 0, 20), null, "LH_BatsMan_idle_Pos");
		GameObject batsmanObject = Obj("Opp_BatsMan_RH", new Vector3(-0.7f, 0, 20), null, "BatsMan", SideMarkers);
		// Raising the centre 0.9 makes the 1.8-tall box run from the feet at y 0 to y 1.8.
		Box(batsmanObject, new Vector3(0.5f, 1.8f, 0.5f), false).center = new Vector3(0, 0.9f, 0);
		batsmanObject.AddComponent<Animation>();
		Obj("batsman model", Vector3.zero, batsmanObject.transform).AddComponent<Animation>();
		BatsmanScript batsman = batsmanObject.AddComponent<BatsmanScript>();
		batsman.skinnedMeshRenderer = batsmanObject.AddComponent<SkinnedMeshRenderer>();
		batsman.NormalMesh = new Mesh();
		batsman.FlipMesh = new Mesh();
		batsman.idleAnimationSpeed = 1;
		// LEFT and RIGHT are centred at x ±1.8 and 2.2 wide, covering 0.7..2.9 on each side.
		// FRONT_SIDE covers -0.7..0.7, so together the three form one unbroken band from x -2.9 to
		// 2.9, half a unit in front of the striker.
		batsman.LEFT = Box(Obj("LEFT", new Vector3(-1.8f, 0.5f, 19.5f), null, "Untagged", SideMarkers), new Vector3(2.2f, 3, 0.2f), true).transform;
		batsman.RIGHT = Box(Obj("RIGHT", new Vector3(1.8f, 0.5f, 19.5f), null, "Untagged", SideMarkers), new Vector3(2.2f, 3, 0.2f), true).transform;
		Box(Obj("FRONT_SIDE", new Vector3(0, 0.5f, 19.5f), null, "Untagged", SideMarkers), new Vector3(1.4f, 3, 0.2f), true);
		batsman.pos = Obj("BatsmanHitPoint", new Vector3(0, 0.5f, 19.5f), null).transform;
		// One trigger per each of the first eleven BATSMAN_STATES, all the same size and at the
		// same spot. They differ only by name, which is how a shot's collider is found.
		for(int s = 0; s < 11; s++)
			Box(Obj("Collider - " + (BATSMAN_STATES)s, new Vector3(0, 1, 19.3f), null, "Bat", IgnoreRaycast), new Vector3(3, 2.4f, 1.2f), true);
		Box(Obj("Batt", new Vector3(0, 1, 19.3f), null, "Bat", IgnoreRaycast), new Vector3(3, 2.4f, 1.2f), true);
		// Larger than the bat box on every axis, so a ball can enter this volume without entering
		// the bat's.
		Box(Obj("Collider - Accuracy BAT", new Vector3(0, 1, 19.3f), null, "Bat", IgnoreRaycast), new Vector3(3.6f, 2.6f, 1.6f), true);
		// One crease line at each end, at z 18.8 and z 1.2.
		batsman.CreaseLineAtWK = Box(Obj("CreaseLine_WK", new Vector3(0, 0.5f, 18.8f), null, "CreaseLine_WK", IgnoreRaycast), new Vector3(8, 2, 0.3f), true).transform;
		batsman.CreaseLineAtUmpire = Box(Obj("CreaseLine_Umpire", new Vector3(0, 0.5f, 1.2f), null, "CreaseLine_Umpire", IgnoreRaycast), new Vector3(8, 2, 0.3f), true).transform;
		// The point where the bat is grounded belongs to its crease line, so it is live only at the
		// end the batsman runs to.
		Box(Obj("CreasePoint", new Vector3(0, 0.5f, 17.5f), batsman.CreaseLineAtWK, "CreasePoint", IgnoreRaycast), new Vector3(8, 2, 0.3f), true);
		Box(Obj("CreasePoint", new Vector3(0, 0.5f, 2.5f), batsman.CreaseLineAtUmpire, "CreasePoint", IgnoreRaycast), new Vector3(8, 2, 0.3f), true);
		// The two CreaseEnd volumes lie just beyond the stumps line at each end, at z 20.6 and
		// -0.6.
		Box(Obj("CreaseEnd", new Vector3(0, 0.5f, 20.6f), null, "CreaseEnd", IgnoreRaycast), new Vector3(8, 2, 0.3f), true);
		Box(Obj("CreaseEnd", new Vector3(0, 0.5f, -0.6f), null, "CreaseEnd", IgnoreRaycast), new Vector3(8, 2, 0.3f), true);

		// The non-striker starts at the bowler's end, on the side opposite the right-handed
		// striker.
		GameObject runnerObject = Obj("Runner", new Vector3(1.2f, 0, 0), null);
		Runner runner = runnerObject.AddComponent<Runner>();
		runner.standPosition = Obj("RunnerStand", new Vector3(1.2f, 0, 0), null).transform;
		runner.otherEndPosition = Obj("RunnerOtherEnd", new Vector3(1.2f, 0, 20), null).transform;

		// The ball, reused for every delivery.
		GameObject ballObject = Obj("Ball", new Vector3(0, 2, 0), null);
		Sphere(ballObject, 0.1f, false);
		Rigidbody ballBody = ballObject.AddComponent<Rigidbody>();
		// Kinematic, so gravity and drag do nothing until a script switches it to physics.
		ballBody.isKinematic = true;
		ballBody.drag = 0.4f;
		ballObject.AddComponent<Renderer>();
		ballObject.AddComponent<TrailRenderer>().enabled = false;
		BallScript ball = ballObject.AddComponent<BallScript>();
		ball.ballShadow = Obj("BallShadow", Vector3.zero, null).transform;
		ball.ballShadow.gameObject.AddComponent<Renderer>();
		ball.Accuracy_Ball = Obj("Accuracy_Ball", Vector3.zero, null).transform;
		ball.PitchCollider = pitch.transform;
		// The gloves are half a unit in front of the keeper, matching the WK_catchPos volume.
		ball.WicketKeeperGlovesPosition = Obj("WicketKeeperGloves", new Vector3(0, 0.8f, 22.5f), null).transform;
		ball.trajectoryHeight = 4;
		ball.shotAccuracyTypes = new Transform[7];
		// Seven markers, indexed like SHOT_ACCURACY, placed from z 15 to z 21 around the striker
		// at z 20.
		float[] accuracyZ = { 15, 16.5f, 17.5f, 18.5f, 19.2f, 20, 21 };
		for(int i = 0; i < 7; i++)
			ball.shotAccuracyTypes[i] = Obj(((SHOT_ACCURACY)i).ToString(), new Vector3(0, 0, accuracyZ[i]), null).transform;
		// On the stumps line at z 20.6, the same z as the stumps template.
		Box(Obj("FireBallHitPoint", new Vector3(0, 0.4f, 20.6f), null), new Vector3(0.1f, 0.1f, 0.1f), true);

		// The bowler and his fielder self.
		GameObject bowlerObject = Obj("Bowler", new Vector3(-0.8f, 0, -1), null);
		bowlerObject.AddComponent<Animation>();
		Obj("bowler model", Vector3.zero, bowlerObject.transform).AddComponent<Animation>();
		BowlerScript bowler = bowlerObject.AddComponent<BowlerScript>();
		bowler.SkinMeshRenderer = bowlerObject.AddComponent<SkinnedMeshRenderer>();
		bowler.animationClip = new AnimationClip[16];
		string[] bowlerClips = { "IDLE", "IDLE_TO_RUN_POSE", "RUNCYCLE", "THROWBALL", "BODY_SETTLEMENT_1", "WALKCYCLE_OR_SPIN_IDLE",
			"SPIN_IDLE_TO_RUN_POSE", "SPIN_RUNCYCLE", "SPIN_THROWBALL", "SPIN_BODY_SETTLEMENT_1", "SPIN_WALKCYCLE",
			"BOWLER_FAST_RUN_LEFT", "BOWLER_SPIN_RUN_LEFT", "BOWLER_FAST_RUN_RIGHT", "BOWLER_SPIN_RUN_RIGHT", "BOWLER_RETURN_BACK" };
		float[] bowlerLengths = { 1, 0.3f, 1, 1, 0.6f, 1, 0.3f, 1, 1, 0.6f, 1, 1.5f, 1.5f, 1.5f, 1.5f, 1 };
		// Of the sixteen clips, only index 0 (IDLE) and index 5 (WALKCYCLE_OR_SPIN_IDLE) loop. The
		// run-up poses at indexes 1 and 6 are the shortest, at 0.3 s.
		for(int i = 0; i < 16; i++)
			bowler.animationClip[i] = Clip(bowlerClips[i], bowlerLengths[i], i == 0 || i == 5 ? WrapMode.Loop : WrapMode.Once);
		bowler.IdleAnimSpeed = 1;
		bowler.idleToRunPoseAnimSpeed = 1;
		bowler.RunCycleAnimationSpeed = 1;
		bowler.BallThrowAnimationSpeed = 1;
		bowler.BallReleasePosition = Obj("BallReleasePosition", new Vector3(-0.4f, 2, 0), bowlerObject.transform).transform;
		bowler.BallReleasePosition.gameObject.AddComponent<Renderer>();
		// The bowler's fielder self starts exactly where the bowler stands.
		bowler.Fielder = Obj("BowlerFielder", new Vector3(-0.8f, 0, -1), null);
		bowler.Fielder.AddComponent<Fielder>().isBowler = true;
		bowler.ReturnBackLeftPosition = Obj("ReturnBackLeft", new Vector3(-2, 0, -6), null).transform;
		bowler.ReturnBackRightPosition = Obj("ReturnBackRight", new Vector3(2, 0, -6), null).transform;
		bowler.FastBowlerPos = Obj("FastBowlerPos", new Vector3(-0.8f, 0, -1), null).transform;
		bowler.SpinBowlerPos = Obj("SpinBowlerPos", new Vector3(-0.8f, 0, -0.5f), null).transform;
		bowler.ball = ballObject.transform;
		// Both fields refer to the one ball, so the delivery and the thrown ball are the same
		// object.
		bowler.BallToThrow = ballObject.transform;

		// The keeper, and the volumes behind the stumps where the ball ends with him.
		GameObject keeper = Obj("WicketKeeper", new Vector3(0, 0, 23), null);
		keeper.AddComponent<WicketKeeper>();
		// The keeper's volumes run from the catch spot at z 22.5 back past his body. The side
		// boxes at x ±4 reach 7 units out on either side.
		Box(Obj("WK_catchPos", new Vector3(0, 1, 22.5f), null, "WK_catchPos", IgnoreRaycast), new Vector3(3, 3, 0.6f), true);
		Box(Obj("Wk_Body", new Vector3(0, 1, 23.2f), null, "Wk_Body", IgnoreRaycast), new Vector3(2, 2.5f, 0.6f), true);
		Box(Obj("WK_RightSide", new Vector3(4, 1, 22), null, "WK_RightSide", IgnoreRaycast), new Vector3(6, 4, 4), true);
		Box(Obj("WK_LeftSide", new Vector3(-4, 1, 22), null, "WK_LeftSide", IgnoreRaycast), new Vector3(6, 4, 4), true);
		Box(Obj("BackSide", new Vector3(0, 2, 25), null, "BackSide", IgnoreRaycast), new Vector3(4, 6, 1), true);
		// The wide markers stand out beside the crease, one either side.
		Box(Obj("Wide", new Vector3(3, 1, 20.2f), null, "Wide", IgnoreRaycast), new Vector3(2.4f, 4, 0.3f), true);
		Box(Obj("Wide", new Vector3(-3, 1, 20.2f), null, "Wide", IgnoreRaycast), new Vector3(2.4f, 4, 0.3f), true);
		// Spans x -7..7 and z -3..27, covering the whole pitch area up to 11 units high.
		Box(Obj("Fielder_DeadZone", new Vector3(0, 5, 12), null, "Fielder_DeadZone", IgnoreRaycast), new Vector3(14, 12, 30), true);
		Box(Obj("CameraBoundary", new Vector3(0, 10, 12), null, "CameraBoundary", IgnoreRaycast), new Vector3(60, 30, 60), true);
		// The boundary rope: four walls of a square 55 units out from the middle of the pitch.
		float[,] walls = { { 55, 10 }, { -55, 10 }, { 0, 65 }, { 0, -45 } };
		// Side walls at x ±55, 2 thick, run along z -50..70. End walls at z 65 and -45 run along x
		// -60..60. Together they enclose the square centred on (0, 10).
		for(int i = 0; i < 4; i++)
			Box(Obj("StadiumBoundary", new Vector3(walls[i, 0], 10, walls[i, 1]), null, "StadiumBoundary", IgnoreRaycast), i < 2 ? new Vector3(2, 40, 120) : new Vector3(120, 40, 2), true);

		GameObject stumpsTemplate = new GameObject("Stumps_Batsman");
		// Deactivated first, so the template's Stumps script and its collider stay out of play in
		// the scene.
		stumpsTemplate.SetActive(false);
		stumpsTemplate.transform.position = new Vector3(0, 0.35f, 20.6f);
		stumpsTemplate.tag = "Stumps";
		Box(stumpsTemplate, new Vector3(0.3f, 0.75f, 0.1f), false);
		stumpsTemplate.AddComponent<Animation>();
		Stumps stumps = stumpsTemplate.AddComponent<Stumps>();
		// One clip per STUMPS_ANIMATION value, indexes 0 to 3, each one second long and played
		// once.
		stumps.animationClips = new AnimationClip[4];
		for(int i = 0; i < 4; i++)
			stumps.animationClips[i] = Clip(((STUMPS_ANIMATION)i).ToString(), 1, WrapMode.Once);
		// Nothing loads it by this path; registered, the template is a prefab out of the scene whose
		// copies come in active.
		Resources.Prefabs["Prefabs/Stumps_Batsman"] = stumpsTemplate;

		Obj("Umpire", new Vector3(1.5f, 0, -2), null).AddComponent<Umpire>();
		Obj("Effects", Vector3.zero, null).AddComponent<Effects>();
		GameObject cameraManager = Obj("CameraManager", Vector3.zero, null);
		cameraManager.AddComponent<CameraManager>().BatsManRunningCamera = Obj("BatsManRunningCamera", new Vector3(0, 10, 10), null).AddComponent<Camera>();
		// Disabled, so only the Main Camera renders when the scene loads.
		cameraManager.GetComponent<CameraManager>().BatsManRunningCamera.enabled = false;
		Obj("SwipeAnimation", Vector3.zero, null).AddComponent<SwipeAnimation>();

		GameObject controllerObject = Obj("InGamecontroller", Vector3.zero, null);
		InGamecontroller controller = controllerObject.AddComponent<InGamecontroller>();
		// Two spots beside each crease, x ±1.2, at the striker's end (z 20) and the bowler's end
		// (z 0).
		controller.RunPositons = new Transform[] {
			Obj("RunPosition0", new Vector3(-1.2f, 0, 20), null).transform,
			Obj("RunPosition1", new Vector3(1.2f, 0, 20), null).transform,
			Obj("RunPosition2", new Vector3(-1.2f, 0, 0), null).transform,
			Obj("RunPosition3", new Vector3(1.2f, 0, 0), null).transform };
		// The batsman leaves and enters at the same spot, square of the keeper.
		controller.ExitPosition = Obj("ExitPosition", new Vector3(12, 0, 24), null).transform;
		controller.BatsManEnterPosition = Obj("BatsManEnterPosition", new Vector3(12, 0, 24), null).transform;
		controller.BatsmanAnimationClips = new AnimationClip[35];
		for(int i = 0; i < 35; i++)
		{
			BATSMAN_STATES state = (BATSMAN_STATES)i;
			bool loops = state == BATSMAN_STATES.IDLE_STAND || state == BATSMAN_STATES.IDLE_TAP || state == BATSMAN_STATES.RUN || state == BATSMAN_STATES.RUNNER_STAND || state == BATSMAN_STATES.EXIT_GROUND;
			// The first eleven states, the shots with colliders above, last 0.8 s; DISSAPOINTMENT
			// lasts 2 s and every other state 0.5 s. Only the five states in the list above loop.
			controller.BatsmanAnimationClips[i] = Clip("Batsman_" + state, i < 11 ? 0.8f : state == BATSMAN_STATES.DISSAPOINTMENT ? 2 : 0.5f, loops ? WrapMode.Loop : WrapMode.Once);
		}
		// The controller holds the inactive template, not a live copy.
		controller.stumps = stumpsTemplate;
		// This finds the HUD built by InGameUI; Scenes.Build runs that first, so the lookup
		// succeeds.
		controller.ingameHUD = GameObject.Find("InGameScreen");

		// Ten field settings, each a ring of nine spots, and the nine fielders.
		controller.fieldingPositions = new Transform[10];
		for(int i = 0; i < 10; i++)
		{
			// Spots step 36° around a centre at z 12, alternating radius 30 and 45. Index 0 lands
			// at (0, 0, -18); index 1 lands at about (26.5, 0, -24.4).
			float angle = i * 36 * Mathf.Deg2Rad;
			float radius = i % 2 == 0 ? 30 : 45;
			controller.fieldingPositions[i] = Obj("FieldingPosition" + i, new Vector3(radius * (float)System.Math.Sin(angle), 0, 12 - radius * (float)System.Math.Cos(angle)), null).transform;
		}
		controller.fielders = new Transform[9];
		for(int i = 0; i < 9; i++)
		{
			// The fielders all start at the origin until the scripts place them.
			controller.fielders[i] = Obj("Fielder" + i, Vector3.zero, null).transform;
			controller.fielders[i].gameObject.AddComponent<Fielder>();
		}
	}

	/// <summary>
	/// The parent is set before the position, and the position is a world position, so every caller
	/// gives world coordinates.
	/// </summary>
	static GameObject Obj(string name, Vector3 position, Transform parent, string tag = "Untagged", int layer = 0)
	{
		GameObject go = new GameObject(name);
		if(parent != null)
			go.transform.parent = parent;
		go.transform.position = position;
		go.tag = tag;
		go.layer = layer;
		return go;
	}

	/// <summary>
	/// The box is centred on the object, unless a caller moves it, as the striker's is.
	/// </summary>
	static BoxCollider Box(GameObject go, Vector3 size, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	static SphereCollider Sphere(GameObject go, float radius, bool trigger)
	{
		SphereCollider sphere = go.AddComponent<SphereCollider>();
		sphere.radius = radius;
		sphere.isTrigger = trigger;
		return sphere;
	}

	/// <summary>
	/// The clip has no curves, only a name, length and wrap mode, which is all the scripts read
	/// from it.
	/// </summary>
	static AnimationClip Clip(string name, float length, WrapMode wrap)
	{
		AnimationClip clip = new AnimationClip();
		clip.name = name;
		clip.length = length;
		clip.wrapMode = wrap;
		return clip;
	}
}
