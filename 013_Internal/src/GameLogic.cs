/// <summary>
/// Runs a pose-steered airplane game. OnPose and OnPoseLost keep a table of tracked poses, each
/// with an on-screen indicator. CalculateTarget runs on every pose event and every frame: it
/// averages the poses in view into a steering target for the player's plane, turns boost on when
/// two or more are visible, and in combat modes aims and fires at an enemy hit by a ray toward a
/// visible pose. A menu of three in-world buttons calls StartGame, which spawns the player plane
/// and, outside free flight, enemies through SpawnEnemy. Rounds end through OnAirplaneExploded,
/// OnAirplaneLanded or a three-pose quit gesture, each leading to ShowMenu, while the remaining
/// members serialize the inspector fields and expose fields and methods to native code through GC
/// handles.
/// </summary>
public unsafe class GameLogic : PoseTransformer, UnityEngine.IUnitySerializable
{
        /// <summary>
        /// Set in Awake, so it is null until an instance has woken and then refers to the most
        /// recently woken instance.
        /// </summary>
        public static GameLogic instance;

        // Instance Fields
        public UnityEngine.GameObject airplanePrefab;
        public UnityEngine.GameObject enemyPrefab;
        public UnityEngine.GameObject targetIndicatorPrefab;
        public UnityEngine.GameObject physicalPosePrefab;
        public UnityEngine.GameObject enemyHealthBarPrefab;
        /// <summary>
        /// Parent that SpawnEnemy places each new enemy health bar under.
        /// </summary>
        public UnityEngine.RectTransform enemyHealthContainer;
        /// <summary>
        /// UpdateHealthBars shows or hides this image's parent object, not the image alone, so the
        /// whole bar frame appears and disappears together.
        /// </summary>
        public UnityEngine.UI.Image healthBar;
        public UnityEngine.UI.Image boostBar;
        /// <summary>
        /// All three buttons feed OnButtonPressed, which tells them apart by comparing the pressed
        /// GameObject with each button's gameObject.
        /// </summary>
        public InWorldButton freeFlightButton;
        public InWorldButton dogfightButton;
        public InWorldButton aerialWarButton;
        public UnityEngine.GameObject uiRoot;
        /// <summary>
        /// Its active flag doubles as state: OnAirplaneExploded ignores explosions while it is
        /// visible, which is the case whenever the menu is up.
        /// </summary>
        public UnityEngine.UI.Text gameOverText;
        public bool debugFollowCamera;

        /// <summary>
        /// Null whenever no round is running; most checks use Unity's implicit bool, which also
        /// treats a destroyed plane as absent.
        /// </summary>
        protected Airplane playerAirplane;
        /// <summary>
        /// Keeps OnAirplaneLanded to one landing message per round; StartGame clears it.
        /// </summary>
        protected bool hasLanded;
        /// <summary>
        /// Keeps its value after a round ends, because ShowMenu and OnAirplaneExploded still read
        /// it to choose the end-of-round text.
        /// </summary>
        protected GameMode gameMode;
        /// <summary>
        /// Marker that exists only while the menu is up, created and moved by OnPose and parented
        /// to the main camera.
        /// </summary>
        protected UnityEngine.GameObject physicalPose;
        protected int score;
        /// <summary>
        /// True while the menu is shown; gates button presses and the physical-pose marker.
        /// </summary>
        protected bool uiActive;
        /// <summary>
        /// A value of 0 means the quit gesture is idle; CalculateTarget arms it at 0.01, Update
        /// adds frame time to it, and reaching 2 returns to the menu.
        /// </summary>
        protected float doQuitTimer;

        /// <summary>
        /// Keyed by pose id; an event that is null is stored under id 0, so all such events share
        /// one entry.
        /// </summary>
        protected System.Collections.Generic.Dictionary<uint, PoseData> poses = new System.Collections.Generic.Dictionary<uint, PoseData>();
        /// <summary>
        /// Pool of indicators: Update removes entries that Unity has destroyed, and GetIndicator
        /// reuses entries flagged as destroying.
        /// </summary>
        protected System.Collections.Generic.List<TargetIndicator> indicators = new System.Collections.Generic.List<TargetIndicator>();
        /// <summary>
        /// Pairs each enemy airplane with its UI bar; UpdateHealthBars removes entries whose
        /// airplane has been destroyed, together with their bars.
        /// </summary>
        protected System.Collections.Generic.List<EnemyData> enemies = new System.Collections.Generic.List<EnemyData>();
        protected float debugPoseDistance = 0.3f;
        /// <summary>
        /// Seconds between the end of a round and the return of the menu.
        /// </summary>
        protected float menuShowDelay = 2.5f;
        /// <summary>
        /// Recomputed in every SpawnEnemy call: 1 while score is below 3, 2 from then on.
        /// </summary>
        protected int maxEnemies = 1;
        /// <summary>
        /// Respawn interval for AerialWar. StartGame resets it to 20, and each spawn lowers it by 1
        /// down to minNextEnemyTime, so the 12th spawn leaves 8 and the 13th would give 7, which is
        /// raised to 7.5.
        /// </summary>
        protected float nextEnemyTime = 20f;
        protected float minNextEnemyTime = 7.5f;

        public GameLogic() {
        }

        /// <summary>
        /// Runs the base setup first, then publishes this object through the static instance field.
        /// </summary>
        public override void Awake() {
                base.Awake();
                instance = this;
        }

        public override void Start() {
                base.Start();
                // The Matrix4x4 constructor takes columns, so transposing makes each listed vector
                // a row of calibration; the last row (0,0,0,1) keeps the matrix affine, with
                // translation in the fourth column.
                calibration = new UnityEngine.Matrix4x4(
                        new UnityEngine.Vector4(0.92512f, -0.00484f, 0.00281f, 0.00167f),
                        new UnityEngine.Vector4(0.00545f, 0.76185f, -0.50441f, 0.03845f),
                        new UnityEngine.Vector4(0.06192f, 0.54036f, 0.76089f, 0.07454f),
                        new UnityEngine.Vector4(0f, 0f, 0f, 1f)).transpose;
                // The same handler is registered on all three buttons and sorts them out itself.
                freeFlightButton.pressed.AddListener(OnButtonPressed);
                dogfightButton.pressed.AddListener(OnButtonPressed);
                aerialWarButton.pressed.AddListener(OnButtonPressed);
                // The game opens on the menu, before any round is running.
                gameOverText.text = "CHOOSE GAME";
                ShowMenu();
        }

        /// <summary>
        /// Handles each pose update: it registers unseen ids, moves the pose's indicator,
        /// recomputes the target and, only while the menu is up, drives the shared physical-pose
        /// marker.
        /// </summary>
        public override void OnPose(Melreren.PoseEvent e, bool isNew, UnityEngine.Vector3 position, UnityEngine.Quaternion rotation) {
                uint id = e != null ? e.id : 0u;
                // A pose id seen for the first time gets a new entry with a pooled indicator from
                // GetIndicator.
                if (!poses.ContainsKey(id)) {
                        PoseData data = new PoseData();
                        data.id = id;
                        data.indicator = GetIndicator();
                        poses[id] = data;
                }
                poses[id].indicator.transform.position = position;
                poses[id].position = position;
                // Recomputing here lets the plane react at once, without waiting for the next
                // Update.
                CalculateTarget();

                // The rest of this method runs only while the menu is shown.
                if (!uiActive) {
                        return;
                }

                UnityEngine.Vector3 viewport = UnityEngine.Camera.main.WorldToViewportPoint(position);
                // Horizontal bounds reach 0.25 past each screen edge while vertical bounds stop at
                // the edge, so viewport x = 1.2 counts as in view and x = 1.3 does not.
                // CalculateTarget uses the same test.
                bool inView = viewport.x >= -0.25f && viewport.x <= 1.25f && viewport.y >= 0f && viewport.y <= 1f;
                if (!inView) {
                        // A pose leaving the view removes the marker only after 0.5 s, so it can
                        // come back within that window.
                        Invoke("LosePhysicalPose", 0.5f);
                        return;
                }

                // Back in view: any pending removal is called off.
                CancelInvoke("LosePhysicalPose");
                if (physicalPose == null) {
                        // The marker is shared by all poses. The first pose in view creates it
                        // under the camera at the pose's world position, and later updates from
                        // any pose steer it through PositionLerp.
                        physicalPose = UnityEngine.Object.Instantiate(physicalPosePrefab, UnityEngine.Camera.main.transform);
                        physicalPose.transform.position = position;
                } else {
                        physicalPose.GetComponent<PositionLerp>().SetTarget(position);
                }
        }

        /// <summary>
        /// Drops the pose's entry and its indicator from the table, handles the physical marker,
        /// and recomputes the target without that pose.
        /// </summary>
        public override void OnPoseLost(Melreren.PoseEvent e) {
                uint id = e != null ? e.id : 0u;
                if (poses.ContainsKey(id)) {
                        // The indicator is stopped, not destroyed, and stays in the pool list.
                        poses[id].indicator.Stop();
                        poses.Remove(id);
                }

                // While the menu is up, removal is delayed by 0.5 s unless a removal is already
                // pending, so a quick reappearance in OnPose can cancel it. Outside the menu the
                // marker is destroyed at once.
                if (uiActive) {
                        if (!IsInvoking("LosePhysicalPose")) {
                                Invoke("LosePhysicalPose", 0.5f);
                        }
                } else if (physicalPose) {
                        UnityEngine.Object.Destroy(physicalPose);
                        physicalPose = null;
                }
                CalculateTarget();
        }

        /// <summary>
        /// Each frame the indicator pool is pruned, the target and bars are refreshed, and the quit
        /// gesture timer advances.
        /// </summary>
        public override void Update() {
                base.Update();
                // Iterates backwards so RemoveAt does not shift unvisited items; Unity's == null
                // is also true for destroyed objects.
                for (int i = indicators.Count - 1; i >= 0; i--) {
                        if (indicators[i] == null) {
                                indicators.RemoveAt(i);
                        }
                }
                // Runs every frame as well as on pose events, because viewport positions change
                // when the camera moves even if no pose event arrives.
                CalculateTarget();
                UpdateHealthBars();

                // The timer advances only once CalculateTarget has armed it.
                if (doQuitTimer > 0f) {
                        doQuitTimer += UnityEngine.Time.deltaTime;
                }
                // Armed at 0.01, the timer reaches 2 after about two seconds of frames, roughly
                // 120 at 60 fps. CalculateTarget, which runs just above, zeroes it as soon as
                // fewer than three poses are near the top or no player plane exists.
                if (doQuitTimer >= 2f) {
                        doQuitTimer = 0f;
                        gameOverText.text = "CHOOSE GAME";
                        ShowMenu();
                }
        }

        private void LateUpdate() {
        }

        /// <summary>
        /// Syncs the player's health and boost bars and each enemy's bar with the planes' current
        /// values, and drops entries whose enemy airplane is gone.
        /// </summary>
        private void UpdateHealthBars() {
                // The health bar is hidden in free flight and whenever there is no player plane.
                bool showHealth = playerAirplane && gameMode != GameMode.FreeFlight;
                healthBar.transform.parent.gameObject.SetActive(showHealth);
                if (showHealth) {
                        // Fill is the fraction left; for example, 30 health out of 120 gives 0.25.
                        healthBar.fillAmount = playerAirplane.health / playerAirplane.maxHealth;
                }

                // The boost bar is shown in every mode while a player plane exists.
                bool showBoost = playerAirplane;
                boostBar.transform.parent.gameObject.SetActive(showBoost);
                if (showBoost) {
                        boostBar.fillAmount = playerAirplane.boost / playerAirplane.maxBoost;
                }

                // The index advances only when nothing was removed, because RemoveAt shifts the
                // next enemy into the current slot.
                int index = 0;
                while (index < enemies.Count) {
                        EnemyData enemy = enemies[index];
                        if (enemy.airplane == null) {
                                UnityEngine.Object.Destroy(enemy.healthBarGo);
                                enemies.RemoveAt(index);
                        } else {
                                enemy.healthBar.fillAmount = enemy.airplane.health / enemy.airplane.maxHealth;
                                index++;
                        }
                }
        }

        /// <summary>
        /// Presses are ignored while the menu is hidden, and a button that matches none of the
        /// three does nothing.
        /// </summary>
        private void OnButtonPressed(UnityEngine.GameObject button) {
                if (!uiActive) {
                        return;
                }
                if (button == freeFlightButton.gameObject) {
                        StartGame(GameMode.FreeFlight);
                } else if (button == dogfightButton.gameObject) {
                        StartGame(GameMode.DogFight);
                } else if (button == aerialWarButton.gameObject) {
                        StartGame(GameMode.AerialWar);
                }
        }

        /// <summary>
        /// Returns the first pooled indicator flagged as destroying, after restarting it. Otherwise
        /// it instantiates a new one and adds it to the pool, so the pool only grows here.
        /// </summary>
        private TargetIndicator GetIndicator() {
                foreach (TargetIndicator existing in indicators) {
                        if (existing != null && existing.destroying) {
                                existing.Restart();
                                return existing;
                        }
                }
                TargetIndicator created = UnityEngine.Object.Instantiate(targetIndicatorPrefab).GetComponent<TargetIndicator>();
                indicators.Add(created);
                return created;
        }

        /// <summary>
        /// Sets each indicator's outside state, then, if a player plane exists, steers it, arms or
        /// disarms the quit gesture, sets boost, and handles aiming and firing in combat modes.
        /// </summary>
        private void CalculateTarget() {
                // A new list is built on each call, holding the world positions that pass the
                // viewport test.
                System.Collections.Generic.List<UnityEngine.Vector3> visiblePositions = new System.Collections.Generic.List<UnityEngine.Vector3>();
                int posesNearTop = 0;
                // A visible pose counts toward the quit gesture when its viewport y is above 0.7;
                // for example, y = 0.8 counts and y = 0.6 does not.
                foreach (System.Collections.Generic.KeyValuePair<uint, PoseData> entry in poses) {
                        UnityEngine.Vector3 position = entry.Value.position;
                        UnityEngine.Vector3 viewport = UnityEngine.Camera.main.WorldToViewportPoint(position);
                        if (viewport.x >= -0.25f && viewport.x <= 1.25f && viewport.y >= 0f && viewport.y <= 1f) {
                                visiblePositions.Add(position);
                                // An indicator may have been destroyed, so each one is checked
                                // before use.
                                if (entry.Value.indicator) {
                                        entry.Value.indicator.SetOutside(false);
                                }
                                if (viewport.y > 0.7f) {
                                        posesNearTop++;
                                }
                        } else if (entry.Value.indicator) {
                                entry.Value.indicator.SetOutside(true);
                        }
                }

                // With no player plane, indicator states are still updated above, but the quit
                // gesture is disarmed and nothing else happens.
                if (!playerAirplane) {
                        doQuitTimer = 0f;
                        return;
                }

                // Target is the mean of the visible positions; for example, (0,0,1) and (0.2,0,1)
                // give (0.1,0,1).
                if (visiblePositions.Count > 0) {
                        UnityEngine.Vector3 average = UnityEngine.Vector3.zero;
                        foreach (UnityEngine.Vector3 position in visiblePositions) {
                                average += position;
                        }
                        average /= visiblePositions.Count;
                        playerAirplane.SetTarget(average);
                } else {
                        // With no pose in view, the plane is told it is losing its target.
                        playerAirplane.StartLoseTarget();
                }

                // Arms the timer only when it is idle, so a count already running is not
                // restarted; any frame with fewer than three poses near the top resets it.
                if (posesNearTop >= 3) {
                        if (doQuitTimer == 0f) {
                                doQuitTimer = 0.01f;
                        }
                } else {
                        doQuitTimer = 0f;
                }

                // Boost is on exactly while two or more poses are in view.
                playerAirplane.SetBoost(visiblePositions.Count >= 2);

                // Combat aiming: the player is moved to layer 2 (Unity's Ignore Raycast) during
                // the casts. The mask 1024 is 1 << 10, so rays hit only layer 10 within 2 units of
                // the camera, and the first enemy hit ends the search.
                if ((gameMode == GameMode.DogFight || gameMode == GameMode.AerialWar) && playerAirplane) {
                        playerAirplane.gameObject.layer = 2;
                        UnityEngine.Transform cameraTransform = UnityEngine.Camera.main.transform;
                        UnityEngine.Vector3 aimPoint = UnityEngine.Vector3.zero;
                        bool enemyInSight = false;
                        foreach (UnityEngine.Vector3 position in visiblePositions) {
                                UnityEngine.Ray ray = new UnityEngine.Ray(cameraTransform.position, (position - cameraTransform.position).normalized);
                                UnityEngine.RaycastHit hit;
                                if (UnityEngine.Physics.Raycast(ray, out hit, 2f, 1024) && hit.collider) {
                                        Airplane other = hit.collider.GetComponent<Airplane>();
                                        if (other && other != playerAirplane) {
                                                enemyInSight = true;
                                                aimPoint = hit.point;
                                                break;
                                        }
                                }
                        }
                        // The player is put back on layer 10 after the casts, so its layer is
                        // always 10 when this method returns in combat modes.
                        playerAirplane.gameObject.layer = 10;

                        // An enemy in sight overrides the averaged target with the hit point.
                        if (enemyInSight) {
                                playerAirplane.SetTarget(aimPoint);
                        }
                        // Firing runs only while some ray hits an enemy, and stops on the first
                        // frame none does.
                        playerAirplane.SetFiring(enemyInSight);
                }
        }

        public override void OnDestroy() {
                base.OnDestroy();
        }

        /// <summary>
        /// Round-end and scoring logic for any exploding plane, with dueToGunfire separating kills
        /// by gunfire from other crashes.
        /// </summary>
        public void OnAirplaneExploded(Airplane plane, bool dueToGunfire = false) {
                // Once a menu return is scheduled or the text is visible, further explosions are
                // ignored, so one round ends only once.
                if (IsInvoking("ShowMenu") || gameOverText.gameObject.activeSelf) {
                        return;
                }

                // Losing the player plane clears the reference before ShowMenu runs, so ShowMenu
                // finds nothing to destroy. AerialWar replaces the text with the score, for
                // example "SHOT 4 ENEMIES".
                if (plane == playerAirplane) {
                        playerAirplane = null;
                        gameOverText.text = "GAME OVER";
                        Invoke("ShowMenu", menuShowDelay);
                        if (gameMode == GameMode.AerialWar) {
                                gameOverText.text = "SHOT " + score + " ENEMIES";
                        }
                        return;
                }

                // In DogFight, any other plane exploding while the player is alive wins the round.
                if (playerAirplane != null && gameMode == GameMode.DogFight) {
                        gameOverText.text = "VICTORY!";
                        Invoke("ShowMenu", menuShowDelay);
                }
                // AerialWar gunfire kills add one point and restore 25 health. The count is taken
                // before UpdateHealthBars prunes destroyed planes, so while the exploding plane is
                // still listed, a count of 1 means it was the only enemy and a new one comes after
                // 5 s.
                if (gameMode == GameMode.AerialWar && dueToGunfire) {
                        score++;
                        playerAirplane.RestoreHealth(25f);
                        if (enemies.Count == 1) {
                                Invoke("SpawnEnemy", 5f);
                        }
                }
        }

        /// <summary>
        /// Only the first landing in a round shows the message and schedules the menu.
        /// </summary>
        public void OnAirplaneLanded() {
                if (hasLanded) {
                        return;
                }
                hasLanded = true;
                gameOverText.text = "GREAT LANDING!";
                Invoke("ShowMenu", menuShowDelay);
        }

        /// <summary>
        /// Shows the menu, destroys any remaining player plane (for example after a landing or a
        /// victory), and removes all enemies.
        /// </summary>
        private void ShowMenu() {
                uiRoot.SetActive(true);
                gameOverText.gameObject.SetActive(true);
                uiActive = true;
                // Passing true only cancels a pending marker removal; the marker itself is created
                // later in OnPose.
                SetIndicatorsPhysical(true);
                if (playerAirplane) {
                        UnityEngine.Object.Destroy(playerAirplane.gameObject);
                        playerAirplane = null;
                } else if (gameMode == GameMode.DogFight) {
                        gameOverText.text = "GAME OVER";
                }
                // Also cancels any scheduled SpawnEnemy, so no enemy appears over the menu.
                ClearEnemies();
        }

        /// <summary>
        /// Hides the menu and destroys the physical-pose marker, since it exists only while
        /// uiActive is true.
        /// </summary>
        private void HideMenu() {
                uiRoot.SetActive(false);
                gameOverText.gameObject.SetActive(false);
                uiActive = false;
                SetIndicatorsPhysical(false);
        }

        /// <summary>
        /// Always cancels a pending LosePhysicalPose; disabling also destroys the marker at once.
        /// </summary>
        private void SetIndicatorsPhysical(bool enable) {
                CancelInvoke("LosePhysicalPose");
                if (!enable && physicalPose) {
                        UnityEngine.Object.Destroy(physicalPose);
                        physicalPose = null;
                }
        }

        /// <summary>
        /// Runs through Invoke by its string name, so renaming it means updating every Invoke,
        /// CancelInvoke and IsInvoking string.
        /// </summary>
        private void LosePhysicalPose() {
                if (physicalPose) {
                        UnityEngine.Object.Destroy(physicalPose);
                        physicalPose = null;
                }
        }

        /// <summary>
        /// The order matters: any previous plane and enemies are removed and the menu hidden before
        /// the new player plane is spawned relative to the camera.
        /// </summary>
        private void StartGame(GameMode mode) {
                gameMode = mode;
                score = 0;
                if (playerAirplane) {
                        UnityEngine.Object.Destroy(playerAirplane.gameObject);
                        playerAirplane = null;
                }
                ClearEnemies();
                HideMenu();

                UnityEngine.Transform cameraTransform = UnityEngine.Camera.main.transform;
                playerAirplane = UnityEngine.Object.Instantiate(airplanePrefab).GetComponent<Airplane>();
                // The plane spawns 0.5 units ahead of the camera in free flight and 0.7 in combat
                // modes, facing the same way as the camera.
                float spawnDistance = gameMode == GameMode.FreeFlight ? 0.5f : 0.7f;
                playerAirplane.transform.position = cameraTransform.position + cameraTransform.forward * spawnDistance;
                playerAirplane.transform.rotation = cameraTransform.rotation;
                // Only free-flight planes may land, so OnAirplaneLanded can only end free-flight
                // rounds.
                playerAirplane.canLand = gameMode == GameMode.FreeFlight;
                hasLanded = false;
                // Each round restarts the AerialWar interval at 20 seconds.
                nextEnemyTime = 20f;
                if (gameMode == GameMode.DogFight || gameMode == GameMode.AerialWar) {
                        // Combat planes turn at 1.75, and the first enemy appears at once.
                        playerAirplane.turnSpeed = 1.75f;
                        SpawnEnemy();
                }
                hasLanded = false;
        }

        /// <summary>
        /// Cancels pending spawns before destroying anything, so no enemy appears after the clear.
        /// An enemy's airplane may already be gone, while its bar is destroyed in every case.
        /// </summary>
        private void ClearEnemies() {
                CancelInvoke("SpawnEnemy");
                foreach (EnemyData enemy in enemies) {
                        if (enemy.airplane) {
                                UnityEngine.Object.Destroy(enemy.airplane.gameObject);
                        }
                        UnityEngine.Object.Destroy(enemy.healthBarGo);
                }
                enemies.Clear();
        }

        /// <summary>
        /// Places at most one new enemy and, in AerialWar only, schedules the next call.
        /// </summary>
        private void SpawnEnemy() {
                // Cancelling first leaves at most one scheduled call pending.
                CancelInvoke("SpawnEnemy");
                if (!playerAirplane) {
                        return;
                }

                // Score 0 to 2 allows one enemy; score 3 or more allows two.
                maxEnemies = score < 3 ? 1 : 2;
                if (enemies.Count < maxEnemies) {
                        UnityEngine.Transform cameraTransform = UnityEngine.Camera.main.transform;
                        UnityEngine.Vector3 spawnPosition = UnityEngine.Vector3.zero;
                        const int maxAttempts = 20;
                        // Tries up to 20 random spots. A unit-sphere direction has its height cut
                        // to a third and is scaled by 0.75 to 1; for example, (0, 0.9, 0.436)
                        // becomes (0, 0.297, 0.436), and scale 0.8 gives (0, 0.238, 0.349), which
                        // is added to the player's position.
                        for (int attempt = 0; attempt < maxAttempts; attempt++) {
                                bool valid = true;
                                spawnPosition = UnityEngine.Random.onUnitSphere;
                                spawnPosition.y *= 0.33f;
                                spawnPosition *= UnityEngine.Random.Range(0.75f, 1f);
                                spawnPosition += playerAirplane.transform.position;

                                UnityEngine.Vector3 viewport = UnityEngine.Camera.main.WorldToViewportPoint(spawnPosition);
                                // The candidate must lie inside the strict 0..1 viewport, with no
                                // widened margin.
                                if (viewport.x < 0f || viewport.x > 1f || viewport.y < 0f || viewport.y > 1f) {
                                        valid = false;
                                }
                                // The candidate must also be at least 0.25 units in front of the
                                // camera along its view axis.
                                if (cameraTransform.InverseTransformPoint(spawnPosition).z < 0.25f) {
                                        valid = false;
                                }
                                UnityEngine.Ray ray = new UnityEngine.Ray(cameraTransform.position, (spawnPosition - cameraTransform.position).normalized);
                                // Mask 1 is layer 0, so a layer-0 collider within 1.5 units
                                // between the camera and the candidate rejects it.
                                if (UnityEngine.Physics.Raycast(ray, 1.5f, 1)) {
                                        valid = false;
                                }
                                // The candidate is also rejected if it lies within 0.2 units of an
                                // existing enemy.
                                foreach (EnemyData enemy in enemies) {
                                        if (enemy.airplane && (enemy.airplane.transform.position - spawnPosition).magnitude < 0.2f) {
                                                valid = false;
                                                break;
                                        }
                                }
                                if (valid) {
                                        break;
                                }
                        }

                        // spawnPosition now holds the accepted candidate or, if all 20 were
                        // rejected, the last one tried; spawning is skipped only when it equals
                        // Vector3.zero.
                        if (spawnPosition != UnityEngine.Vector3.zero) {
                                Airplane enemyAirplane = UnityEngine.Object.Instantiate(enemyPrefab).GetComponent<Airplane>();
                                enemyAirplane.transform.position = spawnPosition;
                                // Random pitch of up to ±30 degrees, any heading, no roll.
                                enemyAirplane.transform.rotation = UnityEngine.Quaternion.Euler(UnityEngine.Random.Range(-30f, 30f), UnityEngine.Random.Range(0f, 360f), 0f);
                                enemyAirplane.canLand = false;
                                // The AI component may be absent, in which case no target is
                                // assigned.
                                if (enemyAirplane.ai) {
                                        enemyAirplane.ai.target = playerAirplane;
                                }

                                EnemyData data = new EnemyData();
                                data.airplane = enemyAirplane;
                                // The bar is created under the container with its scale reset to
                                // 1. Its first child supplies the fill image, and
                                // SetSiblingIndex(0) places the newest bar first.
                                data.healthBarGo = UnityEngine.Object.Instantiate(enemyHealthBarPrefab, enemyHealthContainer);
                                data.healthBarGo.transform.localScale = UnityEngine.Vector3.one;
                                data.healthBar = data.healthBarGo.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>();
                                data.healthBarGo.transform.SetSiblingIndex(0);
                                enemies.Add(data);

                                // Each successful spawn shortens the AerialWar interval by one
                                // second, down to minNextEnemyTime.
                                nextEnemyTime--;
                                if (nextEnemyTime < minNextEnemyTime) {
                                        nextEnemyTime = minNextEnemyTime;
                                }
                        }
                }

                // The next call is scheduled even when the cap blocked this spawn, so AerialWar
                // keeps checking; it is not scheduled if the early return for a missing player
                // plane was taken.
                if (gameMode == GameMode.AerialWar) {
                        Invoke("SpawnEnemy", nextEnemyTime);
                }
        }

        // Public methods
        public override void Unity_Serialize(int depth, bool cloningObject) {
                // Writes the inherited PoseTransformer fields first, then this class's own fields.
                // Object references are written only when depth is at most 7, and Align pads after
                // the matrix and after each bool; Unity_Deserialize must read in exactly this
                // order with the same conditions, or every later value shifts.
                UnityEngine.Serialization.SerializedStateWriter writer = UnityEngine.Serialization.SerializedStateWriter.Instance;
                if (depth <= 7) {
                        writer.WriteUnityEngineObject(headReferential);
                }
                writer.WriteInt32((int)pose);
                writer.WriteInt32((int)parentPose);
                writer.WriteInt32((int)orientation);
                writer.WriteSingle(startAngle);
                writer.WriteSingle(endAngle);
                writer.WriteMatrix4x4(ref calibration);
                writer.Align();
                writer.WriteString(panelPayload);
                writer.WriteBoolean(registerAlways);
                writer.Align();
                writer.WriteBoolean(listenersOnly);
                writer.Align();
                writer.WriteBoolean(enableRotation);
                writer.Align();
                writer.WriteBoolean(enableTranslation);
                writer.Align();
                writer.WriteBoolean(relativeToScreen);
                writer.Align();
                // These references share the depth limit with the first one, so shallow and deep
                // writes differ only in these slots.
                if (depth <= 7) {
                        writer.WriteUnityEngineObject(airplanePrefab);
                        writer.WriteUnityEngineObject(enemyPrefab);
                        writer.WriteUnityEngineObject(targetIndicatorPrefab);
                        writer.WriteUnityEngineObject(physicalPosePrefab);
                        writer.WriteUnityEngineObject(enemyHealthBarPrefab);
                        writer.WriteUnityEngineObject(enemyHealthContainer);
                        writer.WriteUnityEngineObject(healthBar);
                        writer.WriteUnityEngineObject(boostBar);
                        writer.WriteUnityEngineObject(freeFlightButton);
                        writer.WriteUnityEngineObject(dogfightButton);
                        writer.WriteUnityEngineObject(aerialWarButton);
                        writer.WriteUnityEngineObject(uiRoot);
                        writer.WriteUnityEngineObject(gameOverText);
                }
                writer.WriteBoolean(debugFollowCamera);
                writer.Align();
        }

        /// <summary>
        /// Reads back in the exact order and under the same depth conditions as Unity_Serialize. At
        /// depth above 7, the object fields keep their current values.
        /// </summary>
        public override void Unity_Deserialize(int depth, bool cloningObject) {
                UnityEngine.Serialization.SerializedStateReader reader = UnityEngine.Serialization.SerializedStateReader.Instance;
                if (depth <= 7) {
                        headReferential = reader.ReadUnityEngineObject() as UnityEngine.GameObject;
                }
                pose = (Melreren.Pose)reader.ReadInt32();
                parentPose = (Melreren.ParentPose)reader.ReadInt32();
                orientation = (Melreren.Orientation)reader.ReadInt32();
                startAngle = reader.ReadSingle();
                endAngle = reader.ReadSingle();
                calibration = reader.ReadMatrix4x4();
                reader.Align();
                panelPayload = reader.ReadString();
                registerAlways = reader.ReadBoolean();
                reader.Align();
                listenersOnly = reader.ReadBoolean();
                reader.Align();
                enableRotation = reader.ReadBoolean();
                reader.Align();
                enableTranslation = reader.ReadBoolean();
                reader.Align();
                relativeToScreen = reader.ReadBoolean();
                reader.Align();
                if (depth <= 7) {
                        airplanePrefab = reader.ReadUnityEngineObject() as UnityEngine.GameObject;
                        enemyPrefab = reader.ReadUnityEngineObject() as UnityEngine.GameObject;
                        targetIndicatorPrefab = reader.ReadUnityEngineObject() as UnityEngine.GameObject;
                        physicalPosePrefab = reader.ReadUnityEngineObject() as UnityEngine.GameObject;
                        enemyHealthBarPrefab = reader.ReadUnityEngineObject() as UnityEngine.GameObject;
                        enemyHealthContainer = reader.ReadUnityEngineObject() as UnityEngine.RectTransform;
                        healthBar = reader.ReadUnityEngineObject() as UnityEngine.UI.Image;
                        boostBar = reader.ReadUnityEngineObject() as UnityEngine.UI.Image;
                        freeFlightButton = reader.ReadUnityEngineObject() as InWorldButton;
                        dogfightButton = reader.ReadUnityEngineObject() as InWorldButton;
                        aerialWarButton = reader.ReadUnityEngineObject() as InWorldButton;
                        uiRoot = reader.ReadUnityEngineObject() as UnityEngine.GameObject;
                        gameOverText = reader.ReadUnityEngineObject() as UnityEngine.UI.Text;
                }
                debugFollowCamera = reader.ReadBoolean();
                reader.Align();
        }

        /// <summary>
        /// Swaps each non-null object reference for its replacement instance. ReferenceEquals
        /// bypasses Unity's overloaded equality, so references to destroyed objects are still
        /// remapped; value fields such as debugFollowCamera need no remapping.
        /// </summary>
        public override void Unity_RemapPPtrs(int depth, bool cloningObject) {
                UnityEngine.Serialization.PPtrRemapper remapper = UnityEngine.Serialization.PPtrRemapper.Instance;
                if (!object.ReferenceEquals(headReferential, null)) {
                        headReferential = remapper.GetNewInstanceToReplaceOldInstance(headReferential) as UnityEngine.GameObject;
                }
                if (!object.ReferenceEquals(airplanePrefab, null)) {
                        airplanePrefab = remapper.GetNewInstanceToReplaceOldInstance(airplanePrefab) as UnityEngine.GameObject;
                }
                if (!object.ReferenceEquals(enemyPrefab, null)) {
                        enemyPrefab = remapper.GetNewInstanceToReplaceOldInstance(enemyPrefab) as UnityEngine.GameObject;
                }
                if (!object.ReferenceEquals(targetIndicatorPrefab, null)) {
                        targetIndicatorPrefab = remapper.GetNewInstanceToReplaceOldInstance(targetIndicatorPrefab) as UnityEngine.GameObject;
                }
                if (!object.ReferenceEquals(physicalPosePrefab, null)) {
                        physicalPosePrefab = remapper.GetNewInstanceToReplaceOldInstance(physicalPosePrefab) as UnityEngine.GameObject;
                }
                if (!object.ReferenceEquals(enemyHealthBarPrefab, null)) {
                        enemyHealthBarPrefab = remapper.GetNewInstanceToReplaceOldInstance(enemyHealthBarPrefab) as UnityEngine.GameObject;
                }
                if (!object.ReferenceEquals(enemyHealthContainer, null)) {
                        enemyHealthContainer = remapper.GetNewInstanceToReplaceOldInstance(enemyHealthContainer) as UnityEngine.RectTransform;
                }
                if (!object.ReferenceEquals(healthBar, null)) {
                        healthBar = remapper.GetNewInstanceToReplaceOldInstance(healthBar) as UnityEngine.UI.Image;
                }
                if (!object.ReferenceEquals(boostBar, null)) {
                        boostBar = remapper.GetNewInstanceToReplaceOldInstance(boostBar) as UnityEngine.UI.Image;
                }
                if (!object.ReferenceEquals(freeFlightButton, null)) {
                        freeFlightButton = remapper.GetNewInstanceToReplaceOldInstance(freeFlightButton) as InWorldButton;
                }
                if (!object.ReferenceEquals(dogfightButton, null)) {
                        dogfightButton = remapper.GetNewInstanceToReplaceOldInstance(dogfightButton) as InWorldButton;
                }
                if (!object.ReferenceEquals(aerialWarButton, null)) {
                        aerialWarButton = remapper.GetNewInstanceToReplaceOldInstance(aerialWarButton) as InWorldButton;
                }
                if (!object.ReferenceEquals(uiRoot, null)) {
                        uiRoot = remapper.GetNewInstanceToReplaceOldInstance(uiRoot) as UnityEngine.GameObject;
                }
                if (!object.ReferenceEquals(gameOverText, null)) {
                        gameOverText = remapper.GetNewInstanceToReplaceOldInstance(gameOverText) as UnityEngine.UI.Text;
                }
        }

        /// <summary>
        /// Same order, depth limits and alignment as Unity_Serialize, but each value is tagged with
        /// a name pointer at a fixed offset into the embedded payload; fixed pins the array so
        /// those pointers stay valid during the writes.
        /// </summary>
        public override void Unity_NamedSerialize(int depth, bool cloningObject) {
                UnityEngine.Serialization.SerializedNamedStateWriter writer = UnityEngine.Serialization.SerializedNamedStateWriter.Instance;
                fixed (byte* names = &UnityEngine.Internal.EmbeddedData.Payload[0]) {
                        if (depth <= 7) {
                                writer.WriteUnityEngineObject(headReferential, (System.IntPtr)(names + 672));
                        }
                        writer.WriteInt32((int)pose, (System.IntPtr)(names + 688));
                        writer.WriteInt32((int)parentPose, (System.IntPtr)(names + 693));
                        writer.WriteInt32((int)orientation, (System.IntPtr)(names + 704));
                        writer.WriteSingle(startAngle, (System.IntPtr)(names + 716));
                        writer.WriteSingle(endAngle, (System.IntPtr)(names + 727));
                        writer.WriteMatrix4x4(ref calibration, (System.IntPtr)(names + 736));
                        writer.Align();
                        writer.WriteString(panelPayload, (System.IntPtr)(names + 748));
                        writer.WriteBoolean(registerAlways, (System.IntPtr)(names + 761));
                        writer.Align();
                        writer.WriteBoolean(listenersOnly, (System.IntPtr)(names + 776));
                        writer.Align();
                        writer.WriteBoolean(enableRotation, (System.IntPtr)(names + 817));
                        writer.Align();
                        writer.WriteBoolean(enableTranslation, (System.IntPtr)(names + 832));
                        writer.Align();
                        writer.WriteBoolean(relativeToScreen, (System.IntPtr)(names + 850));
                        writer.Align();
                        if (depth <= 7) {
                                writer.WriteUnityEngineObject(airplanePrefab, (System.IntPtr)(names + 1521));
                                writer.WriteUnityEngineObject(enemyPrefab, (System.IntPtr)(names + 1536));
                                writer.WriteUnityEngineObject(targetIndicatorPrefab, (System.IntPtr)(names + 1548));
                                writer.WriteUnityEngineObject(physicalPosePrefab, (System.IntPtr)(names + 1570));
                                writer.WriteUnityEngineObject(enemyHealthBarPrefab, (System.IntPtr)(names + 1589));
                                writer.WriteUnityEngineObject(enemyHealthContainer, (System.IntPtr)(names + 1610));
                                writer.WriteUnityEngineObject(healthBar, (System.IntPtr)(names + 1631));
                                writer.WriteUnityEngineObject(boostBar, (System.IntPtr)(names + 1641));
                                writer.WriteUnityEngineObject(freeFlightButton, (System.IntPtr)(names + 1650));
                                writer.WriteUnityEngineObject(dogfightButton, (System.IntPtr)(names + 1667));
                                writer.WriteUnityEngineObject(aerialWarButton, (System.IntPtr)(names + 1682));
                                writer.WriteUnityEngineObject(uiRoot, (System.IntPtr)(names + 1698));
                                writer.WriteUnityEngineObject(gameOverText, (System.IntPtr)(names + 1705));
                        }
                        writer.WriteBoolean(debugFollowCamera, (System.IntPtr)(names + 1718));
                        writer.Align();
                }
        }

        /// <summary>
        /// Mirrors Unity_NamedSerialize, and every offset must match the one used there for the
        /// same field.
        /// </summary>
        public override void Unity_NamedDeserialize(int depth, bool cloningObject) {
                UnityEngine.Serialization.SerializedNamedStateReader reader = UnityEngine.Serialization.SerializedNamedStateReader.Instance;
                fixed (byte* names = &UnityEngine.Internal.EmbeddedData.Payload[0]) {
                        if (depth <= 7) {
                                headReferential = reader.ReadUnityEngineObject((System.IntPtr)(names + 672)) as UnityEngine.GameObject;
                        }
                        pose = (Melreren.Pose)reader.ReadInt32((System.IntPtr)(names + 688));
                        parentPose = (Melreren.ParentPose)reader.ReadInt32((System.IntPtr)(names + 693));
                        orientation = (Melreren.Orientation)reader.ReadInt32((System.IntPtr)(names + 704));
                        startAngle = reader.ReadSingle((System.IntPtr)(names + 716));
                        endAngle = reader.ReadSingle((System.IntPtr)(names + 727));
                        calibration = reader.ReadMatrix4x4((System.IntPtr)(names + 736));
                        reader.Align();
                        panelPayload = reader.ReadString((System.IntPtr)(names + 748));
                        registerAlways = reader.ReadBoolean((System.IntPtr)(names + 761));
                        reader.Align();
                        listenersOnly = reader.ReadBoolean((System.IntPtr)(names + 776));
                        reader.Align();
                        enableRotation = reader.ReadBoolean((System.IntPtr)(names + 817));
                        reader.Align();
                        enableTranslation = reader.ReadBoolean((System.IntPtr)(names + 832));
                        reader.Align();
                        relativeToScreen = reader.ReadBoolean((System.IntPtr)(names + 850));
                        reader.Align();
                        if (depth <= 7) {
                                airplanePrefab = reader.ReadUnityEngineObject((System.IntPtr)(names + 1521)) as UnityEngine.GameObject;
                                enemyPrefab = reader.ReadUnityEngineObject((System.IntPtr)(names + 1536)) as UnityEngine.GameObject;
                                targetIndicatorPrefab = reader.ReadUnityEngineObject((System.IntPtr)(names + 1548)) as UnityEngine.GameObject;
                                physicalPosePrefab = reader.ReadUnityEngineObject((System.IntPtr)(names + 1570)) as UnityEngine.GameObject;
                                enemyHealthBarPrefab = reader.ReadUnityEngineObject((System.IntPtr)(names + 1589)) as UnityEngine.GameObject;
                                enemyHealthContainer = reader.ReadUnityEngineObject((System.IntPtr)(names + 1610)) as UnityEngine.RectTransform;
                                healthBar = reader.ReadUnityEngineObject((System.IntPtr)(names + 1631)) as UnityEngine.UI.Image;
                                boostBar = reader.ReadUnityEngineObject((System.IntPtr)(names + 1641)) as UnityEngine.UI.Image;
                                freeFlightButton = reader.ReadUnityEngineObject((System.IntPtr)(names + 1650)) as InWorldButton;
                                dogfightButton = reader.ReadUnityEngineObject((System.IntPtr)(names + 1667)) as InWorldButton;
                                aerialWarButton = reader.ReadUnityEngineObject((System.IntPtr)(names + 1682)) as InWorldButton;
                                uiRoot = reader.ReadUnityEngineObject((System.IntPtr)(names + 1698)) as UnityEngine.GameObject;
                                gameOverText = reader.ReadUnityEngineObject((System.IntPtr)(names + 1705)) as UnityEngine.UI.Text;
                        }
                        debugFollowCamera = reader.ReadBoolean((System.IntPtr)(names + 1718));
                        reader.Align();
                }
        }

        // Constructors
        protected internal GameLogic(System.UIntPtr ptr) : base(ptr) { }
        /// <summary>
        /// Both arguments are ignored; chaining to the parameterless constructor still runs the
        /// field initializers, so the collections exist.
        /// </summary>
        protected internal GameLogic(System.UIntPtr ptr, long* args) : this() { }

        // Static Methods
        public static long GetAirplanePrefabHandle(object instance) {
                // Each handle getter returns the field as a GC handle number for native code. The
                // matching setter resolves a handle back to an object and casts it, which throws
                // if the object has a different type.
                return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((GameLogic)instance).airplanePrefab);
        }

        public static void SetAirplanePrefabHandle(object instance, long value) {
                ((GameLogic)instance).airplanePrefab = (UnityEngine.GameObject)WinRTBridge.GCHandledObjects.GCHandleToObject(value);
        }

        public static long GetEnemyPrefabHandle(object instance) {
                return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((GameLogic)instance).enemyPrefab);
        }

        public static void SetEnemyPrefabHandle(object instance, long value) {
                ((GameLogic)instance).enemyPrefab = (UnityEngine.GameObject)WinRTBridge.GCHandledObjects.GCHandleToObject(value);
        }

        public static long GetTargetIndicatorPrefabHandle(object instance) {
                return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((GameLogic)instance).targetIndicatorPrefab);
        }

        public static void SetTargetIndicatorPrefabHandle(object instance, long value) {
                ((GameLogic)instance).targetIndicatorPrefab = (UnityEngine.GameObject)WinRTBridge.GCHandledObjects.GCHandleToObject(value);
        }

        public static long GetPhysicalPosePrefabHandle(object instance) {
                return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((GameLogic)instance).physicalPosePrefab);
        }

        public static void SetPhysicalPosePrefabHandle(object instance, long value) {
                ((GameLogic)instance).physicalPosePrefab = (UnityEngine.GameObject)WinRTBridge.GCHandledObjects.GCHandleToObject(value);
        }

        public static long GetEnemyHealthBarPrefabHandle(object instance) {
                return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((GameLogic)instance).enemyHealthBarPrefab);
        }

        public static void SetEnemyHealthBarPrefabHandle(object instance, long value) {
                ((GameLogic)instance).enemyHealthBarPrefab = (UnityEngine.GameObject)WinRTBridge.GCHandledObjects.GCHandleToObject(value);
        }

        public static long GetEnemyHealthContainerHandle(object instance) {
                return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((GameLogic)instance).enemyHealthContainer);
        }

        public static void SetEnemyHealthContainerHandle(object instance, long value) {
                ((GameLogic)instance).enemyHealthContainer = (UnityEngine.RectTransform)WinRTBridge.GCHandledObjects.GCHandleToObject(value);
        }

        public static long GetHealthBarHandle(object instance) {
                return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((GameLogic)instance).healthBar);
        }

        public static void SetHealthBarHandle(object instance, long value) {
                ((GameLogic)instance).healthBar = (UnityEngine.UI.Image)WinRTBridge.GCHandledObjects.GCHandleToObject(value);
        }

        public static long GetBoostBarHandle(object instance) {
                return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((GameLogic)instance).boostBar);
        }

        public static void SetBoostBarHandle(object instance, long value) {
                ((GameLogic)instance).boostBar = (UnityEngine.UI.Image)WinRTBridge.GCHandledObjects.GCHandleToObject(value);
        }

        public static long GetFreeFlightButtonHandle(object instance) {
                return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((GameLogic)instance).freeFlightButton);
        }

        public static void SetFreeFlightButtonHandle(object instance, long value) {
                ((GameLogic)instance).freeFlightButton = (InWorldButton)WinRTBridge.GCHandledObjects.GCHandleToObject(value);
        }

        public static long GetDogfightButtonHandle(object instance) {
                return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((GameLogic)instance).dogfightButton);
        }

        public static void SetDogfightButtonHandle(object instance, long value) {
                ((GameLogic)instance).dogfightButton = (InWorldButton)WinRTBridge.GCHandledObjects.GCHandleToObject(value);
        }

        public static long GetAerialWarButtonHandle(object instance) {
                return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((GameLogic)instance).aerialWarButton);
        }

        public static void SetAerialWarButtonHandle(object instance, long value) {
                ((GameLogic)instance).aerialWarButton = (InWorldButton)WinRTBridge.GCHandledObjects.GCHandleToObject(value);
        }

        public static long GetUiRootHandle(object instance) {
                return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((GameLogic)instance).uiRoot);
        }

        public static void SetUiRootHandle(object instance, long value) {
                ((GameLogic)instance).uiRoot = (UnityEngine.GameObject)WinRTBridge.GCHandledObjects.GCHandleToObject(value);
        }

        public static long GetGameOverTextHandle(object instance) {
                return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((GameLogic)instance).gameOverText);
        }

        public static void SetGameOverTextHandle(object instance, long value) {
                ((GameLogic)instance).gameOverText = (UnityEngine.UI.Text)WinRTBridge.GCHandledObjects.GCHandleToObject(value);
        }

        /// <summary>
        /// A plain bool crosses the bridge by value, with no handle involved.
        /// </summary>
        public static bool GetDebugFollowCameraValue(object instance) {
                return ((GameLogic)instance).debugFollowCamera;
        }

        public static void SetDebugFollowCameraValue(object instance, bool value) {
                ((GameLogic)instance).debugFollowCamera = value;
        }

        /// <summary>
        /// Each Invoke wrapper resolves the instance handle, calls the method, and returns -1 when
        /// the method returns nothing.
        /// </summary>
        public static long InvokeAwake(long instance, long* args) {
                ((GameLogic)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Awake();
                return -1L;
        }

        public static long InvokeCalculateTarget(long instance, long* args) {
                ((GameLogic)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).CalculateTarget();
                return -1L;
        }

        public static long InvokeClearEnemies(long instance, long* args) {
                ((GameLogic)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).ClearEnemies();
                return -1L;
        }

        /// <summary>
        /// The indicator is returned to the native caller as a new GC handle.
        /// </summary>
        public static long InvokeGetIndicator(long instance, long* args) {
                return WinRTBridge.GCHandledObjects.ObjectToGCHandle(((GameLogic)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).GetIndicator());
        }

        public static long InvokeHideMenu(long instance, long* args) {
                ((GameLogic)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).HideMenu();
                return -1L;
        }

        /// <summary>
        /// LateUpdate has an empty body, so this call has no effect.
        /// </summary>
        public static long InvokeLateUpdate(long instance, long* args) {
                ((GameLogic)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).LateUpdate();
                return -1L;
        }

        public static long InvokeLosePhysicalPose(long instance, long* args) {
                ((GameLogic)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).LosePhysicalPose();
                return -1L;
        }

        /// <summary>
        /// Slot 0 holds the plane's handle; the flag is the first byte of slot 1, and any nonzero
        /// byte means true.
        /// </summary>
        public static long InvokeOnAirplaneExploded(long instance, long* args) {
                Airplane plane = (Airplane)WinRTBridge.GCHandledObjects.GCHandleToObject(args[0]);
                ((GameLogic)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).OnAirplaneExploded(plane, *(sbyte*)(args + 1) != 0);
                return -1L;
        }

        public static long InvokeOnAirplaneLanded(long instance, long* args) {
                ((GameLogic)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).OnAirplaneLanded();
                return -1L;
        }

        public static long InvokeOnButtonPressed(long instance, long* args) {
                UnityEngine.GameObject button = (UnityEngine.GameObject)WinRTBridge.GCHandledObjects.GCHandleToObject(args[0]);
                ((GameLogic)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).OnButtonPressed(button);
                return -1L;
        }

        public static long InvokeOnDestroy(long instance, long* args) {
                ((GameLogic)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).OnDestroy();
                return -1L;
        }

        public static long InvokeOnPose(long instance, long* args) {
                Melreren.PoseEvent poseEvent = (Melreren.PoseEvent)WinRTBridge.GCHandledObjects.GCHandleToObject(args[0]);
                bool isNew = *(sbyte*)(args + 1) != 0;
                // Slots 2 and 3 hold addresses, and the structs are copied out of that memory.
                UnityEngine.Vector3 position = *(UnityEngine.Vector3*)args[2];
                UnityEngine.Quaternion rotation = *(UnityEngine.Quaternion*)args[3];
                ((GameLogic)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).OnPose(poseEvent, isNew, position, rotation);
                return -1L;
        }

        public static long InvokeOnPoseLost(long instance, long* args) {
                Melreren.PoseEvent poseEvent = (Melreren.PoseEvent)WinRTBridge.GCHandledObjects.GCHandleToObject(args[0]);
                ((GameLogic)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).OnPoseLost(poseEvent);
                return -1L;
        }

        /// <summary>
        /// The flag is the first byte of slot 0.
        /// </summary>
        public static long InvokeSetIndicatorsPhysical(long instance, long* args) {
                ((GameLogic)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).SetIndicatorsPhysical(*(sbyte*)args != 0);
                return -1L;
        }

        public static long InvokeShowMenu(long instance, long* args) {
                ((GameLogic)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).ShowMenu();
                return -1L;
        }

        public static long InvokeSpawnEnemy(long instance, long* args) {
                ((GameLogic)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).SpawnEnemy();
                return -1L;
        }

        public static long InvokeStart(long instance, long* args) {
                ((GameLogic)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Start();
                return -1L;
        }

        /// <summary>
        /// The first four bytes of slot 0 are read as an int and cast to GameMode.
        /// </summary>
        public static long InvokeStartGame(long instance, long* args) {
                ((GameLogic)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).StartGame((GameMode)(*(int*)args));
                return -1L;
        }

        /// <summary>
        /// Depth is the first four bytes of slot 0, and cloningObject is nonzero in the first byte
        /// of slot 1.
        /// </summary>
        public static long InvokeUnityDeserialize(long instance, long* args) {
                ((GameLogic)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_Deserialize(*(int*)args, *(sbyte*)(args + 1) != 0);
                return -1L;
        }

        public static long InvokeUnityNamedDeserialize(long instance, long* args) {
                ((GameLogic)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_NamedDeserialize(*(int*)args, *(sbyte*)(args + 1) != 0);
                return -1L;
        }

        public static long InvokeUnityNamedSerialize(long instance, long* args) {
                ((GameLogic)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_NamedSerialize(*(int*)args, *(sbyte*)(args + 1) != 0);
                return -1L;
        }

        public static long InvokeUnityRemapPPtrs(long instance, long* args) {
                ((GameLogic)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_RemapPPtrs(*(int*)args, *(sbyte*)(args + 1) != 0);
                return -1L;
        }

        public static long InvokeUnitySerialize(long instance, long* args) {
                ((GameLogic)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Unity_Serialize(*(int*)args, *(sbyte*)(args + 1) != 0);
                return -1L;
        }

        public static long InvokeUpdate(long instance, long* args) {
                ((GameLogic)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Update();
                return -1L;
        }

        public static long InvokeUpdateHealthBars(long instance, long* args) {
                ((GameLogic)WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).UpdateHealthBars();
                return -1L;
        }
}
