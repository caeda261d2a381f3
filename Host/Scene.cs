using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Builds the game's objects in code, as the scene and its prefabs would: the main camera,
    /// MelrerenInit, the webcam canvas, the HUD, the menu's three in-world buttons, a ground to
    /// land on and GameLogic with its prefabs. Lengths are in metres; the camera looks along +z,
    /// pitched down at a table top (the ground) 0.25 m below it.
    /// </summary>
    public static class Scene
    {
        const int PlaneLayer = 10;
        /// <summary>
        /// The game's calibration turns the webcam's view about 25° down from the display's, so the
        /// webcam's mount under the camera (the head referential of GameLogic's poses) looks 20° up:
        /// the webcam's picture then covers about the view.
        /// </summary>
        const float CameraPitch = 10f, MountPitch = 20f, GroundTop = -0.25f;
        /// <summary>Where the keys lie, in the camera's frame: 0.51 m ahead, 0.03 m below its axis.</summary>
        const float KeyDepth = 0.51f, KeyHeight = -0.03f;

        public static GameLogic Build()
        {
            GameObject cameraObject = new GameObject("Main Camera") { tag = "MainCamera" };
            Camera camera = cameraObject.AddComponent<Camera>();
            camera.fieldOfView = 48f;
            camera.nearClipPlane = 0.01f;
            cameraObject.transform.rotation = Quaternion.Euler(CameraPitch, 0, 0);

            new GameObject("Melreren").AddComponent<MelrerenInit>().panels = new MelrerenInit.PanelSettings[0];

            // With HOST_SENSOR_ID set, the depth sensor of that id feeds the SDK instead of the webcam.
            string sensorId = System.Environment.GetEnvironmentVariable("HOST_SENSOR_ID");
            if (sensorId != null)
            {
                GameObject sensor = Ui("Sensor", cameraObject.transform);
                sensor.AddComponent<Canvas>();
                SensorsManager sensors = sensor.AddComponent<SensorsManager>();
                sensors.sensorId = int.Parse(sensorId);
                sensors.sensor_image = Ui("SensorImage", sensor.transform).AddComponent<RawImage>();
                sensors.webcamFovHorizontal = 62f;
                sensors.webcamFovVertical = 48f;
            }
            else
            {
                GameObject webcam = Ui("WebCam", cameraObject.transform);
                webcam.AddComponent<Canvas>();
                WebCamHandler webcamHandler = webcam.AddComponent<WebCamHandler>();
                webcamHandler.webcam_image = Ui("WebCamImage", webcam.transform).AddComponent<RawImage>();
                webcamHandler.webcamFovHorizontal = 62f;
                webcamHandler.webcamFovVertical = 48f;
            }

            GameObject ground = new GameObject("Ground");
            ground.transform.position = new Vector3(0, GroundTop - 0.05f, 0);
            ground.AddComponent<BoxCollider>().size = new Vector3(20f, 0.1f, 20f);

            GameObject hud = Ui("HUD", null);
            hud.AddComponent<Canvas>();
            // Turned so that its z, the way InWorldButton moves a key in, points down.
            GameObject menu = Child("Menu", cameraObject.transform);
            menu.transform.localRotation = Quaternion.Euler(90, 0, 0);

            GameObject logicObject = new GameObject("GameLogic");
            GameLogic logic = logicObject.AddComponent<GameLogic>();
            GameObject mount = Child("WebcamMount", cameraObject.transform);
            mount.transform.localRotation = Quaternion.Euler(-MountPitch, 0, 0);
            logic.headReferential = mount;
            logic.healthBar = Bar("HealthBar", hud.transform);
            logic.boostBar = Bar("BoostBar", hud.transform);
            logic.enemyHealthContainer = (RectTransform)Ui("EnemyHealthBars", hud.transform).transform;
            logic.gameOverText = Ui("GameOverText", hud.transform).AddComponent<Text>();
            logic.uiRoot = menu;
            logic.freeFlightButton = Button("FreeFlightButton", "Free flight", menu.transform, -0.12f);
            logic.dogfightButton = Button("DogfightButton", "Dogfight", menu.transform, 0f);
            logic.aerialWarButton = Button("AerialWarButton", "Aerial war", menu.transform, 0.12f);
            logic.airplanePrefab = Engine.Prefab(Airplane("PlayerAirplane", false));
            logic.enemyPrefab = Engine.Prefab(Airplane("EnemyAirplane", true));
            logic.targetIndicatorPrefab = Engine.Prefab(TargetIndicator());
            logic.physicalPosePrefab = Engine.Prefab(PhysicalPose());
            GameObject enemyBar = Ui("EnemyHealthBar", null);
            enemyBar.AddComponent<Image>();
            Ui("Fill", enemyBar.transform).AddComponent<Image>();
            logic.enemyHealthBarPrefab = Engine.Prefab(enemyBar);
            return logic;
        }

        static GameObject Child(string name, Transform parent)
        {
            GameObject go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent, false);
            return go;
        }

        static GameObject Ui(string name, Transform parent)
        {
            GameObject go = new GameObject(name);
            go.AddComponent<RectTransform>();
            if (parent != null) go.transform.SetParent(parent, false);
            return go;
        }

        /// <summary>A bar's fill image inside its background, which the game shows and hides.</summary>
        static Image Bar(string name, Transform parent)
        {
            GameObject background = Ui(name + "Background", parent);
            background.AddComponent<Image>();
            return Ui(name, background.transform).AddComponent<Image>();
        }

        /// <summary>
        /// A key lying face up under the menu, with its label. The native stand-in places hands at a
        /// fixed depth, so a hand that moves down onto a key pushes it in.
        /// </summary>
        static InWorldButton Button(string name, string label, Transform parent, float x)
        {
            GameObject go = Child(name, parent);
            go.transform.localPosition = new Vector3(x, KeyDepth, -KeyHeight);
            go.AddComponent<BoxCollider>().size = new Vector3(0.1f, 0.1f, 0.02f);
            go.AddComponent<Rigidbody>().useGravity = false;
            Ui("Label", go.transform).AddComponent<Text>().text = label;
            return go.AddComponent<InWorldButton>();
        }

        static GameObject Airplane(string name, bool enemy)
        {
            GameObject go = new GameObject(name) { layer = PlaneLayer };
            go.AddComponent<Rigidbody>().useGravity = false;
            go.AddComponent<SphereCollider>().radius = 0.04f;
            go.AddComponent<AudioSource>();
            Audio("GunAudioSource", go.transform);
            Audio("HitAudioSource", go.transform);
            Particles("DamageFire", go.transform);
            if (!enemy)
            {
                Particles("BoostFireLeft", go.transform);
                Particles("BoostFireRight", go.transform);
            }
            GameObject visual = Child("PlaneVisual", go.transform);
            Plane plane = visual.AddComponent<Plane>();
            plane.prop = Child("Prop", visual.transform);
            plane.propBlured = Child("PropBlured", visual.transform);
            Child("Flag", visual.transform).AddComponent<UnluckAnimatedMesh>();
            if (enemy) go.AddComponent<EnemyAI>();

            Airplane airplane = go.AddComponent<Airplane>();
            airplane.bulletSpawnPoint = Child("BulletSpawnPoint", go.transform).transform;
            airplane.bulletSpawnPoint.localPosition = new Vector3(0, 0, 0.05f);
            airplane.bulletPrefab = Engine.Prefab(Bullet());
            airplane.explosionPrefab = Engine.Prefab(Explosion());
            GameObject sparks = new GameObject("DamageSparks");
            sparks.AddComponent<ParticleSystem>();
            sparks.AddComponent<DelayedDestroy>().destroyTime = 1f;
            sparks.AddComponent<Watch>();
            airplane.damageSparksPrefab = Engine.Prefab(sparks);
            airplane.hitClips = new[] { new AudioClip { name = "Hit" } };
            if (enemy) airplane.maxHealth = 60f;
            go.AddComponent<Watch>();
            return go;
        }

        static void Audio(string name, Transform parent)
        {
            Child(name, parent).AddComponent<AudioSource>().playOnAwake = false;
        }

        static void Particles(string name, Transform parent)
        {
            Child(name, parent).AddComponent<ParticleSystem>().playOnAwake = false;
        }

        static GameObject Bullet()
        {
            GameObject go = new GameObject("Bullet");
            go.AddComponent<Renderer>();
            Bullet bullet = go.AddComponent<Bullet>();
            bullet.damage = 10f;
            bullet.velocity = 1.5f;
            go.AddComponent<Watch>();
            return go;
        }

        static GameObject Explosion()
        {
            GameObject piece = new GameObject("ExplosionPiece");
            piece.AddComponent<Renderer>();
            piece.AddComponent<ExplosionPiece>();
            piece.AddComponent<Watch>();
            GameObject go = new GameObject("Explosion");
            go.AddComponent<OldschoolExplosion>().explosionPiecePrefab = Engine.Prefab(piece);
            go.AddComponent<Watch>();
            return go;
        }

        /// <summary>The marker of a tracked hand; child 0 shows while the hand is outside the view.</summary>
        static GameObject TargetIndicator()
        {
            GameObject go = new GameObject("TargetIndicator");
            go.transform.localScale = Vector3.one * 0.05f;
            go.AddComponent<Renderer>();
            Child("OutsideIndicator", go.transform).AddComponent<Renderer>();
            go.AddComponent<TargetIndicator>();
            go.AddComponent<Watch>();
            return go;
        }

        /// <summary>The hand in the world while the menu is open: a body that pushes the buttons.</summary>
        static GameObject PhysicalPose()
        {
            GameObject go = new GameObject("PhysicalPose");
            go.AddComponent<Renderer>();
            go.AddComponent<SphereCollider>().radius = 0.02f;
            go.AddComponent<Rigidbody>().isKinematic = true;
            go.AddComponent<PositionLerp>();
            go.AddComponent<Watch>();
            return go;
        }
    }
}
