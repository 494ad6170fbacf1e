/*
 * Drives a physics character that always moves forward: the player only steers, and speed comes
 * from ground acceleration and an air-strafe multiplier. Update turns the body and latches the
 * jump button; FixedUpdate then runs ground detection, acceleration, the multiplier, jumping,
 * speed caps and finally folds sideways speed into forward speed, in that order. GetInput always
 * requests forward motion, so only the horizontal axis varies. Don180 starts a half-turn that sets
 * active180, which caps forward speed until an Olaylar callback clears it. Jump, Ground and Air
 * events let other components react to state changes.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Random = UnityEngine.Random;


namespace UnityStandardAssets.Characters.FirstPerson
{
    [RequireComponent(typeof (Rigidbody))]
    [RequireComponent(typeof (CapsuleCollider))]
    public class RigidbodyFirstPersonController : MonoBehaviour
    {
        /// <summary>
        /// Raised in FixedUpdate at the moment the jump impulse is applied.
        /// </summary>
        public event EventHandler JumpEvent;
        /// <summary>
        /// Raised by GroundCheck only on the step the body lands, and not when the ground
        /// collider's name contains "slide".
        /// </summary>
        public event EventHandler GroundEvent;
        /// <summary>
        /// Raised by GroundCheck on every physics step the sphere cast finds no ground, not just
        /// once on leaving it.
        /// </summary>
        public event EventHandler AirEvent;
		public Vector3 Velocity { get { return m_RigidBody.velocity; } }
        public bool Grounded { get { return m_IsGrounded; } }
        public bool Jumping { get { return m_Jumping; } }
        public bool Running { get { return false; } }

        [Serializable]
        public class MovementSettings
        {
            public float ForwardSpeed = 8.0f;   // Speed when walking forward
            public float BackwardSpeed = 4.0f;  // Speed when walking backwards
            public float StrafeSpeed = 4.0f;    // Speed when walking sideways
            public float RunMultiplier = 2.0f;   // Speed when sprinting
	        public KeyCode RunKey = KeyCode.LeftShift;
            public float JumpForce = 30f;
            public AnimationCurve SlopeCurveModifier = new AnimationCurve(new Keyframe(-90.0f, 1.0f), new Keyframe(0.0f, 1.0f), new Keyframe(90.0f, 0.0f));
            [HideInInspector] public float CurrentTargetSpeed = 8f;


            /// <summary>
            /// The checks run strafe, then backward, then forward, so a later match overwrites an
            /// earlier one: input (0.5, 1) first sets StrafeSpeed and then ForwardSpeed. Zero input
            /// keeps the previous target speed.
            /// </summary>
            public void UpdateDesiredTargetSpeed(Vector2 input)
            {
	            if (input == Vector2.zero) return;
				if (input.x > 0 || input.x < 0)
				{
					//strafe
					CurrentTargetSpeed = StrafeSpeed;
				}
				if (input.y < 0)
				{
					//backwards
					CurrentTargetSpeed = BackwardSpeed;
				}
				if (input.y > 0)
				{
					//forwards
					//handled last as if strafing and moving forward at the same time forwards speed should take precedence

					CurrentTargetSpeed = ForwardSpeed;
				}
            }
        }


        [Serializable]
        public class AdvancedSettings
        {
            public bool airControl;
            [Tooltip("set it to 0.1 or more if you get stuck in wall")]
            public float shellOffset; //reduce the radius by that ratio to avoid getting stuck in wall (a value of 0.1f is nice)
            public float groundCheckDistance = 0.01f; //distance for checking if the controller is grounded ( 0.01f seems to work best for this )
            public float stickToGroundHelperDistance = 0.5f; //stops the character
            public float slowDownRate = 20f; //rate at which the controller comes to a stop when there is no input
        }
        public MovementSettings movementSettings = new MovementSettings();
        public MouseLook mouseLook = new MouseLook();
        public AdvancedSettings advancedSettings = new AdvancedSettings();

        /// <summary>
        /// Base turn rate in degrees per second at full horizontal input, before the speed scaling
        /// in RotateView and the options sensitivity.
        /// </summary>
        public float DonmeHizi = 100f;
        /// <summary>
        /// Amount per second by which m_bunnyCarpan falls while grounded.
        /// </summary>
        public float BunnyYavaslama = 10f;
        /// <summary>
        /// Amount per second, per unit of horizontal input, by which m_bunnyCarpan grows while
        /// airborne.
        /// </summary>
        public float BunnyArtisHizi = 1;
        public float BunnyCarpanMax = 3f;
        public float DonmeHizKatlayici = 1.5f;
        public bool DebugMode = true;

        /// <summary>
        /// Ground acceleration stops at 99% of this speed, and the body is reset to 95% of it when
        /// the multiplier decays back to 1.
        /// </summary>
        public float YerdeMaxHiz = 8f;
        /// <summary>
        /// Airborne multiplier growth stops at this speed; RotateView also uses it as the speed at
        /// which turn scaling peaks.
        /// </summary>
        public float BunnyMaxHiz = 15f;
        /// <summary>
        /// The local forward cap applies in every game mode; only the vertical cap below depends on
        /// Surf mode.
        /// </summary>
        public float SurfMaxHiz = 25f;
        public float SurfMaxHizDikey = 5f;


        public float Don180MaxHiz = 10f;
        public float YerdeHizlanma = 0.1f;

        /// <summary>
        /// Kept in the range 1 to BunnyCarpanMax; each step's change in this value scales the whole
        /// velocity.
        /// </summary>
        private float m_bunnyCarpan = 1f;

        public Text TextSpeed;
        public Text TextBunny;
        public Text TextBunnyDelta;
        public Text TextInputX;
        private float m_bunnyCarpanDelta;
        bool active180;


        public Camera cam;
        private Rigidbody m_RigidBody;
        private CapsuleCollider m_Capsule;
        private float m_YRotation;
        private Vector3 m_GroundContactNormal;
        private bool m_Jump, m_PreviouslyGrounded, m_Jumping, m_IsGrounded;
        


        public void Don180()
        {
            StartCoroutine("don180");
        }

        /// <summary>
        /// Turns 360 degrees per second (180 times deltaTime times 2) until at least 180 degrees
        /// have been added, so the last frame can overshoot. It rotates only the transform, not the
        /// rigidbody velocity, and leaves active180 set when it ends.
        /// </summary>
        IEnumerator don180()
        {
            active180 = true;
            int donmeHizi = 180;
            float donmeToplam = 0;

            
            for (;;)
            {
                Debug.Log(m_RigidBody.velocity.magnitude);
                float don = donmeHizi*Time.deltaTime*2;
                transform.Rotate(Vector3.up, don);
                donmeToplam += don;

                if (donmeToplam >= 180)
                {
                    break;
                }
                yield return null;
            }
        }

        private void Start()
        {
            m_RigidBody = GetComponent<Rigidbody>();
            m_Capsule = GetComponent<CapsuleCollider>();
            mouseLook.Init (transform, cam.transform);


            if (!DebugMode)
            {
                TextBunny.enabled = false;
                TextBunnyDelta.enabled = false;
                TextInputX.enabled = false;
                TextSpeed.enabled = false;
            }

            // aktif180Sifirla is the only shown code that clears active180, so these three Olay
            // registrations decide when the Don180 speed cap ends.
            Olaylar.Takip(Olay.CarpismaSkorKutusu, aktif180Sifirla);
            Olaylar.Takip(Olay.CarpismaZiplamaKutusu, aktif180Sifirla);
            Olaylar.Takip(Olay.LevelTamamlandi, aktif180Sifirla);
        }

        void aktif180Sifirla(object gonderen, object veri)
        {
            active180 = false;
        }



        private void Update()
        {
            RotateView();

            // The press is latched and only cleared at the end of FixedUpdate, so a press that
            // falls between physics steps still reaches the next step.
            if (CrossPlatformInputManager.GetButtonDown("Jump") && !m_Jump)
            {
                m_Jump = true;
            }
        }


        private void FixedUpdate()
        {
            // Ground state must be refreshed first, because acceleration, the multiplier and
            // jumping all branch on m_IsGrounded.
            GroundCheck();
            Vector2 input = GetInput();


            if (DebugMode)
            {
                // TextSpeed shows the vertical velocity component, not the overall speed.
                TextSpeed.text = m_RigidBody.velocity.y.ToString("0.00");
                TextBunny.text = m_bunnyCarpan.ToString("0.00 bunny");
                TextBunnyDelta.text = m_bunnyCarpanDelta.ToString("0.00 bunnydelta");
                TextInputX.text = input.x.ToString("0.000 inputX");
            }

            if (Mathf.Abs(input.x) > float.Epsilon || Mathf.Abs(input.y) > float.Epsilon)
            {
                //hızlanma 
                if ((advancedSettings.airControl || m_IsGrounded))
                {
                    {
                        // With YerdeMaxHiz 8, forward velocity changes of YerdeHizlanma stop once
                        // speed reaches 7.92; higher speeds come only from the multiplier.
                        if (m_RigidBody.velocity.magnitude < YerdeMaxHiz*.99)
                        {
                            // add player's input force to the rigidbody to progress towards the movement direction
                            m_RigidBody.AddRelativeForce(Vector3.forward * YerdeHizlanma, ForceMode.VelocityChange);
                        }
                    }
                }
            }




            // bunny
            var oncekiBunnyCarpan = m_bunnyCarpan;

                if (m_IsGrounded)
                {
                    if (m_bunnyCarpan > 1f)
                    {
                        // With BunnyYavaslama 10 and a 0.02 s step, the multiplier drops by 0.2
                        // per step while grounded.
                        m_bunnyCarpan -= BunnyYavaslama * Time.deltaTime;
                        if (m_bunnyCarpan <= 1f)
                        {
                            // Crossing 1 replaces the velocity with a straight-forward one at 95%
                            // of YerdeMaxHiz (7.6 by default). The delta scaling below still
                            // applies: going from 1.1 to 0.9 clamps to 1, the delta is -0.1, and
                            // 7.6 becomes 6.84.
                            m_RigidBody.velocity = transform.forward*(YerdeMaxHiz*.95f);
                        }
                    }

                    // jump 
                    if (m_Jump)
                    {
                        // Vertical velocity is cleared first so every jump reaches the same
                        // height, whatever the vertical speed was when it started.
                        m_RigidBody.velocity = new Vector3(m_RigidBody.velocity.x, 0f, m_RigidBody.velocity.z);
                        m_RigidBody.AddForce(new Vector3(0f, movementSettings.JumpForce, 0f), ForceMode.Impulse);
                        m_Jumping = true;

                        if (JumpEvent != null)
                        {
                            JumpEvent(this, EventArgs.Empty);
                        }

                    }

                     

                    if (!m_Jumping && Mathf.Abs(input.x) < float.Epsilon && Mathf.Abs(input.y) < float.Epsilon)
                    {
                        if (m_RigidBody.velocity.magnitude < 1f)
                        {
                            m_RigidBody.Sleep();
                        }
                    }
                }
                else
                {
                    // bunny
                    if (m_RigidBody.velocity.magnitude <BunnyMaxHiz)
                    {
                        // With full horizontal input, a 0.02 s step and BunnyArtisHizi 1, the
                        // multiplier gains 0.02 per airborne step, but only while speed is below
                        // BunnyMaxHiz.
                        m_bunnyCarpan += Mathf.Abs(input.x) * Time.deltaTime * BunnyArtisHizi;
                    }

                    // Having just left the ground without jumping means the body ran off an edge
                    // or a bump, so its velocity is pressed back along the surface.
                    if (m_PreviouslyGrounded && !m_Jumping)
                    {
                        StickToGroundHelper();
                    }
                }


            m_bunnyCarpan = Mathf.Clamp(m_bunnyCarpan, 1f, BunnyCarpanMax);

            
            // Only the change in the multiplier is applied, which makes the speed gain compound:
            // going from 1.00 to 1.02 turns a speed of 10 into 10.2.
            m_bunnyCarpanDelta = m_bunnyCarpan - oncekiBunnyCarpan;
            m_RigidBody.velocity += m_RigidBody.velocity * m_bunnyCarpanDelta;

            Vector3 localVel = transform.InverseTransformDirection(m_RigidBody.velocity); //extract velocity from global to local

            bool capped = false;
            // The caps work in local space, so forward and vertical speed are limited relative to
            // the character's facing.
            if (localVel.z > SurfMaxHiz)
            {
                localVel.z = SurfMaxHiz;
                capped = true;
            }

            if (localVel.y > SurfMaxHizDikey && GameState.OyunMode == OyunMode.Surf)
            {
                localVel.y = SurfMaxHizDikey;
                capped = true;
            }
            if (localVel.y < -1*SurfMaxHizDikey && GameState.OyunMode == OyunMode.Surf)
            {
                localVel.y = -1*SurfMaxHizDikey;
                capped = true;
            }

           

            if (active180 && localVel.z > Don180MaxHiz)
            {
                localVel.z = Don180MaxHiz;
                capped = true;
            }

            // Velocity is written back only when a cap changed it.
            if (capped)
                m_RigidBody.velocity = transform.TransformDirection(localVel); //set velocity back to local and reapply to the rigidbody

            // The latched jump is consumed here even when the character was airborne, so a press
            // made in the air is dropped.
            m_Jump = false;

            Vector3 velocity=transform.InverseTransformDirection(m_RigidBody.velocity);
            // Sideways speed is folded into forward speed, so the body always travels along its
            // facing: local (3, 0, 10) becomes (0, 0, 13).
            velocity.z += Mathf.Abs(velocity.x);
            velocity.x = 0;
            m_RigidBody.velocity = transform.TransformDirection(velocity);
        }


        private float SlopeMultiplier()
        {
            // The angle is 0 on flat ground or in the air (the normal is reset to up); the default
            // curve maps 0 degrees to 1 and 90 degrees to 0.
            float angle = Vector3.Angle(m_GroundContactNormal, Vector3.up);
            return movementSettings.SlopeCurveModifier.Evaluate(angle);
        }


        private void StickToGroundHelper()
        {
            RaycastHit hitInfo;
            // Uses the same cast as GroundCheck, but reaches stickToGroundHelperDistance below the
            // capsule instead of groundCheckDistance, so it finds ground that has just dropped
            // away.
            if (Physics.SphereCast(transform.position, m_Capsule.radius * (1.0f - advancedSettings.shellOffset), Vector3.down, out hitInfo,
                                   ((m_Capsule.height/2f) - m_Capsule.radius) +
                                   advancedSettings.stickToGroundHelperDistance, ~0, QueryTriggerInteraction.Ignore))
            {
                // Surfaces of 85 degrees or more count as walls and leave the velocity unchanged.
                if (Mathf.Abs(Vector3.Angle(hitInfo.normal, Vector3.up)) < 85f)
                {
                    m_RigidBody.velocity = Vector3.ProjectOnPlane(m_RigidBody.velocity, hitInfo.normal);
                }
            }
        }

        private Vector2 GetInput()
        {
            var input = new Vector2();

            // klavyede sola saga donmek icin

            input.x= CrossPlatformInputManager.GetAxis("Horizontal");
            // The forward component is fixed at 1, so every caller sees forward input and the
            // target speed always resolves to ForwardSpeed.
            input.y = 1f;
            movementSettings.UpdateDesiredTargetSpeed(input);
            return input;
        }



        private void RotateView()
        {
            // Skipped while time is stopped, so turning input has no effect during a pause.
            if (Mathf.Abs(Time.timeScale) < float.Epsilon) return;
            
            var oncekiAciY = transform.eulerAngles.y;
            var input= GetInput();
            
            // Lerp clamps its factor, so the turn multiplier runs from 0.8 at rest to
            // DonmeHizKatlayici at BunnyMaxHiz and stays there above it. At speed 7.5 with
            // defaults: 0.8 + 0.5 × 0.7 = 1.15.
            var donmeHizKatlayici = Mathf.Lerp(0.8f, DonmeHizKatlayici, Velocity.magnitude/BunnyMaxHiz);
            transform.Rotate(Vector3.up, input.x*Time.deltaTime*DonmeHizi*donmeHizKatlayici*GameState.Options.Sensivity);

            if (m_IsGrounded || advancedSettings.airControl)
            {
                // Rotate the rigidbody velocity to match the new direction that the character is looking
                Quaternion velRotation = Quaternion.AngleAxis(transform.eulerAngles.y - oncekiAciY, Vector3.up);
                m_RigidBody.velocity = velRotation * m_RigidBody.velocity;
            }
        }


        /// sphere cast down just beyond the bottom of the capsule to see if the capsule is colliding round the bottom
        private void GroundCheck()
        {
            // Saving the previous state lets the code below find the landing step for GroundEvent
            // and for clearing m_Jumping.
            m_PreviouslyGrounded = m_IsGrounded;
            RaycastHit hitInfo;
            // The cast starts at the capsule centre with a radius shrunk by shellOffset, and
            // travels half the height minus the radius plus groundCheckDistance, so it reaches
            // just past the bottom of the capsule. Triggers are ignored and all layers are tested.
            if (Physics.SphereCast(transform.position, m_Capsule.radius * (1.0f - advancedSettings.shellOffset), Vector3.down, out hitInfo,
                                   ((m_Capsule.height/2f) - m_Capsule.radius) + advancedSettings.groundCheckDistance, ~0, QueryTriggerInteraction.Ignore))
            {
                m_IsGrounded = true;
                m_GroundContactNormal = hitInfo.normal;
                

                string hitname = hitInfo.collider.gameObject.name;
                print("hitname: "+ hitname);
                if (!hitname.Contains("slide"))
                if (!m_PreviouslyGrounded && GroundEvent!=null)
                {
                    GroundEvent(this, EventArgs.Empty);
                }
            }
            else
            {
                m_IsGrounded = false;
                // In the air the normal is reset to up, so SlopeMultiplier sees a flat angle.
                m_GroundContactNormal = Vector3.up;
                if (AirEvent!=null)
                {
                    AirEvent(this,EventArgs.Empty);
                }

            }
            // m_Jumping stays true from the impulse until the first landing, which keeps
            // StickToGroundHelper from pulling a jumping body back down.
            if (!m_PreviouslyGrounded && m_IsGrounded && m_Jumping)
            {
                m_Jumping = false;
            }
        }
    }
}
