/*
 * Runs the player's car during a race. Each frame it swaps between the chosen car and five special
 * vehicles, drives three timed power-ups, updates the distance, coin and clock display, and ends
 * the run when speed reaches zero. OnCollisionEnter and SpecialCarSwaperStart only set flags,
 * timers and counters, and Update acts on them in later frames. Most timed endings are scheduled
 * by name with Invoke. Many fields are static and are read or written by CarControlNew,
 * CarSelection, StartingManager, Triggerrr and LevelsRunGoals. Awake and Start reset them for each
 * run, because static values outlive a scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// One instance is expected per scene, since Awake stores it in the static Instance field.
/// </summary>
public class ActivatePlayerCar : MonoBehaviour
{
    public GameObject[] PlayerCars;
    public GameObject[] SpecialCars;
    public GameObject[] InstantiatedEffects;
    public bool specialCarActivated;
    public float specialCarActiveTimerr;
    [Space]
    public int[] TimerArray = new int[11] { 13, 14, 17, 20, 22, 24, 28, 31, 35, 38, 40 };
    /// <summary>
    /// Reset to zero in Start and written to gamePlayTxt[0] every frame while the race runs.
    /// </summary>
    public static int coinCounter;
    public Text[] gamePlayTxt;
    [Space]
    public static ActivatePlayerCar Instance;
    [Space]
    public float timer;


    bool raceStartOnce;
    float distanceTravelled;
    Vector3 lastPosition;
    /// <summary>
    /// When this reaches 3 while boltOnce is set, Update starts the booster and clears the count
    /// 0.1 s later. Until then, values 0–3 switch the three img indicators on one by one.
    /// </summary>
    public static int boostersCount;
    public static int currentlevelboostersCount;
    public static int coinCount;

    public static bool isMagnetEnabled = false;
    public static int magnetCount;
    bool magnetOnce;


    public static bool isBoosterEnabled = false;
    bool boltOnce;





    public static int shieldCount;
    public static int PoliceCarDestroyed;
    public static bool isShieldEnabled = false;
    bool shieldOnce;
    public GameObject magnetEffect;
    public GameObject[] shieldEffect;


   /// <summary>
   /// Power-up durations in seconds, indexed by the levels stored under "Magnet" or "Turbo" plus
   /// the car index. There are 7 entries, so levels 0–6; level 3 gives 18 seconds.
   /// </summary>
   public int[] powerUpArrays = new int[7] { 7, 10, 15, 18, 22, 26, 30 };
    public int magnetTime;
    public int boosterTime;
    public GameObject[] boltEffect;
    public GameObject[] img;
    public GameObject boosterPowerUp;

    public float Gametime;
    public Text GametimeText;
    public Slider timerSlider;


    [Space]
    public float amount = 50f;
    public static bool isGameOver;
    public static bool isMissionCompleted;
    public GameObject boostersss;
    [Space]
    public GameObject RevivePanal;
    public GameObject gamePlayCanvas;

    public GameObject Cameraaa;

    bool istruckPurchased;

    /// <summary>
    /// A value of 0 means no special vehicle. Values 1–5 select SpecialCars[specialNumber - 1], and
    /// 4 also turns on planePoints.
    /// </summary>
    public static int specialNumber = 0;
    public GameObject[] planePoints;
    bool isBlinking;

    /// <summary>
    /// Each collision swap adds one to its counter, while a purchase sets the counter to 1.
    /// </summary>
    public static int getBigFoot;
    public static int getTank;
    public static int getPlane;
    public static int getFireTruck;
    public static int getUFO;
    bool isBlinkingOnce;

    public ParticleSystem blastParticle;

    public GameObject notEnoughCash;
    public GameObject buyButtons;
    public Text buyText;
    public int jumps;
    public static int jumpsCounter;

    public AudioSource swapSound;
    public AudioSource blinkingSound;
    public AudioSource powerOverSound;
    public AudioSource boosterSound;
    public AudioSource timeOverSound;
    public AudioSource timeOverSound1;
    public AudioSource jumpSound;


    public AudioSource[] boosteredSound;
    [Space]
    public AudioSource UFoSound;
    public AudioSource PlaneSound;
    public AudioSource FireSound;
    public AudioSource MonsterSound;
    public AudioSource TankSound;
    public AudioSource jumpssssSound;
    public GameObject itemPurchased;
     public GameObject itemPurchasedFireWork;
    bool rampJumpOnce;

    /// <summary>
    /// Set true by ramp and jump hits and cleared by ClearGroundDestroyCars. Invoke calls are never
    /// cancelled, so the earliest pending clear wins; a Ground hit 1 s after a ramp clears it long
    /// before the ramp's 6 s call.
    /// </summary>
    public static bool isGroundDestroyCars;
    public bool backColllsion;
    /// <summary>
    /// Runs before Start. It publishes Instance for other scripts and resets statics that would
    /// otherwise carry over from the previous run.
    /// </summary>
    void Awake()
    {
        Instance = this;
        rampJumpOnce = true;
        isGroundDestroyCars = false;
        PoliceCarDestroyed = 0;
        backColllsion = false;
    
    }
    /// <summary>
    /// Resets all per-run state. Several statics here are also read by other scripts, so their
    /// values at race start depend on this reset.
    /// </summary>
    void Start()
    {
        timer = 0;
        specialCarActivated = false;
        shieldCount = 0;
        magnetCount = 0;

        getBigFoot = 0;
        getTank = 0;
        getPlane = 0;
        getFireTruck = 0;
        getUFO = 0;
        itemPurchased.SetActive(false);
         itemPurchasedFireWork.SetActive(false);
        isBlinking = false;
        isBlinkingOnce = false;

        distanceTravelled = 0;
               raceStartOnce = true;
        jumpsCounter = 0;
        boostersss.SetActive(false);
        isGameOver = false;
        isMissionCompleted = false;
        RevivePanal.SetActive(false);
        // Motion blur starts at zero and disabled; only the booster branch in Update turns it on.
        Cameraaa.GetComponent<MotionBlur>().blurAmount = 0;
        magnetOnce = true;

         currentlevelboostersCount = 0;

        Cameraaa.GetComponent<MotionBlur>().enabled = false;
        istruckPurchased = false;
  


        boosterPowerUp.SetActive(false);

       CarControlNew.isGrounded = false;
       coinCounter = 0;

        if (CarSelection.carcounter == CarSelection.carcounter)
        {
            // CarSelection.carcounter indexes PlayerCars, shieldEffect and boltEffect alike, so
            // these arrays must be parallel.
            PlayerCars[CarSelection.carcounter].SetActive(true);
        }
        
        boltOnce = true;
         shieldOnce = true;
        boostersCount = 0;
        coinCount = 0;
        StartingManager.startBoosters = false;
        isMagnetEnabled = false;
        isShieldEnabled = false;
        isBoosterEnabled = false;
        magnetEffect.SetActive(false);
        shieldEffect[CarSelection.carcounter].SetActive(false);

        boltEffect[CarSelection.carcounter].SetActive(false);

        // Update switches both tags to "DummyPlayer" at game over and back to these values while
        // speed stays above zero.
        this.gameObject.tag = "Player";
        this.gameObject.transform.GetChild(0).tag = "Child";

      
        specialNumber = 0;




        // jumps is a lifetime total kept in PlayerPrefs, while jumpsCounter counts only this run.
        if (!PlayerPrefs.HasKey("jumps"))
        {
           
                jumps = 0;
                PlayerPrefs.SetInt("jumps", jumps);
            
        }
        else
        {
            jumps = PlayerPrefs.GetInt("jumps");
        }

    }
    /// <summary>
    /// This and the other one-line sound methods are called by name through Invoke, 0.2 s after a
    /// swap or ramp hit.
    /// </summary>
    void Monster()
    {
        MonsterSound.Play();
    }
      void RampJumpSound()
    {
        jumpssssSound.Play();
    }
    void Tank()
    {
        TankSound.Play();
    }
        void UFO()
    {
        UFoSound.Play();
    }
        void Fire()
    {
        FireSound.Play();
    }
       
        void Plane()
    {
        PlaneSound.Play();
    }
    /// <summary>
    /// Called 0.2 s after a ramp hit so the next ramp can register.
    /// </summary>
    void RearmRampJump()
    {
        rampJumpOnce = true;
    }
    /// <summary>
    /// Each tag is checked by its own if, so one contact is tested against every tag. Each swap
    /// branch hides child 4 of the hit object's root and shows one special vehicle in place of the
    /// player car. It sets specialNumber and its copy in CarSelection, then loads the vehicle's
    /// duration from TimerArray.
    /// </summary>
    public void OnCollisionEnter(Collision col)
    {

       
            

            // BigFoot uses SpecialCars[0] and specialNumber 1.
            if (col.gameObject.tag == "BigFootSwap")
            {
                col.gameObject.transform.root.transform.GetChild(4).gameObject.SetActive(false);
                swapSound.Play();


                SpecialCars[0].SetActive(true);
                specialCarActivated = true;
                PlayerCars[CarSelection.carcounter].SetActive(false);
                Triggerrr.isLanding = true;
            backColllsion = true;
                CarControlNew.Instance.ResetValueForSecondLane();
                Invoke("ClearGroundDestroyCars", 4f);
                blastParticle.Play();
                getBigFoot++;
               Invoke("Monster",0.2f);

                CarControlNew.isGrounded = false;
                specialNumber = 1;
                CarSelection.specialCarNumber = specialNumber;
                // For example, if "specialCarUpgrations1" holds 0, the vehicle lasts 13 seconds of
                // grounded driving.
                specialCarActiveTimerr = TimerArray[PlayerPrefs.GetInt("specialCarUpgrations" + specialNumber)];

                if (!jumpSound.isPlaying)
                {
                    jumpSound.Play();
                }
            }
            // Tank uses SpecialCars[1] and specialNumber 2.
            if (col.gameObject.tag == "TankSwap")
            {
                swapSound.Play();
                col.gameObject.transform.root.transform.GetChild(4).gameObject.SetActive(false);


                SpecialCars[1].SetActive(true);
                specialCarActivated = true;

            Invoke("ClearGroundDestroyCars", 4f);

                getTank++;
           backColllsion = true;

            
                CarControlNew.Instance.ResetValueForSecondLane();
                blastParticle.Play();
                CarControlNew.isGrounded = false;
                Invoke("Tank",0.2f);
                PlayerCars[CarSelection.carcounter].SetActive(false);
                specialNumber = 2;
                CarSelection.specialCarNumber = specialNumber;
                specialCarActiveTimerr = TimerArray[PlayerPrefs.GetInt("specialCarUpgrations" + specialNumber)];
                Triggerrr.isLanding = true;
                if (!jumpSound.isPlaying)
                {
                    jumpSound.Play();
                }
            }
            // FireTruck uses SpecialCars[2] and specialNumber 3.
            if (col.gameObject.tag == "FireTruckSwap")
            {
                col.gameObject.transform.root.transform.GetChild(4).gameObject.SetActive(false);
                swapSound.Play();


                SpecialCars[2].SetActive(true);
                CarControlNew.isGrounded = false;

                getFireTruck++;
                blastParticle.Play();
                
            CarControlNew.Instance.ResetValueForSecondLane();
            Invoke("ClearGroundDestroyCars", 4f);
            backColllsion = true;
            Invoke("Fire",0.2f);
                specialCarActivated = true;
                PlayerCars[CarSelection.carcounter].SetActive(false);
                specialNumber = 3;
                CarSelection.specialCarNumber = specialNumber;
                specialCarActiveTimerr = TimerArray[PlayerPrefs.GetInt("specialCarUpgrations" + specialNumber)];
                Triggerrr.isLanding = true;
                if (!jumpSound.isPlaying)
                {
                    jumpSound.Play();
                }
            }
            // Plane uses SpecialCars[3] and specialNumber 4, which is also the value that makes
            // Update show planePoints.
            if (col.gameObject.tag == "PlaneSwap")
            {
                col.gameObject.transform.root.transform.GetChild(4).gameObject.SetActive(false);
                swapSound.Play();
                SpecialCars[3].SetActive(true);
                Invoke("ClearGroundDestroyCars", 4f);
                CarControlNew.isGrounded = false;
                CarControlNew.Instance.ResetValueForSecondLane();
            backColllsion = true;
                getPlane++;
                blastParticle.Play();
                specialCarActivated = true;
                PlayerCars[CarSelection.carcounter].SetActive(false);
                Invoke("Plane",0.2f);
                specialNumber = 4;
                CarSelection.specialCarNumber = specialNumber;
                specialCarActiveTimerr = TimerArray[PlayerPrefs.GetInt("specialCarUpgrations" + specialNumber)];
                Triggerrr.isLanding = true;
                if (!jumpSound.isPlaying)
                {
                    jumpSound.Play();
                }
            }
            // UFO uses SpecialCars[4] and specialNumber 5.
            if (col.gameObject.tag == "UFOSwap")
            {
                col.gameObject.transform.root.transform.GetChild(4).gameObject.SetActive(false);
                swapSound.Play();
                SpecialCars[4].SetActive(true);
                CarControlNew.isGrounded = false;
                Triggerrr.isLanding = true;
                Invoke("ClearGroundDestroyCars", 4f);
                CarControlNew.Instance.ResetValueForSecondLane();
            backColllsion = true;
                getUFO++;
                Invoke("UFO",0.2f);
                blastParticle.Play();
                CarSelection.specialCarNumber = 5;
                specialCarActivated = true;
                PlayerCars[CarSelection.carcounter].SetActive(false);
                specialNumber = 5;
                specialCarActiveTimerr = TimerArray[PlayerPrefs.GetInt("specialCarUpgrations" + specialNumber)];
                if (!jumpSound.isPlaying)
                {
                    jumpSound.Play();
                }
            }
            // rampJumpOnce blocks repeat hits from the same ramp. RearmRampJump re-arms it after 0.2 s.
            if(col.gameObject.tag == "TruckTurbo" && rampJumpOnce)
            { 
                Triggerrr.isLanding = true;
                   rampJumpOnce = false;
             Invoke("RearmRampJump",0.2f);
                if (!jumpSound.isPlaying)
                {
                    jumpSound.Play();
                }
                blastParticle.Play();
                CarControlNew.isGrounded = false;
            backColllsion = true;
                CarControlNew.Instance.ResetValueForSecondLane();
                Invoke("ClearGroundDestroyCars", 6f);
                // The lifetime jump total is saved to PlayerPrefs on every ramp hit.
                jumps++;
                isGroundDestroyCars = true;
                Invoke("RampJumpSound",0.2f);
                jumpsCounter++;
                PlayerPrefs.SetInt("jumps", jumps);


               
                
                

            }
            // A plain jump keeps isGroundDestroyCars set for the longest delay, 8 s, unless an
            // earlier pending clear fires first.
            if (col.gameObject.tag == "jump")
            {
                CarControlNew.isGrounded = false;
                Invoke("ClearGroundDestroyCars", 8f);
                isGroundDestroyCars = true;
            }
            // Setting isGrounded here is what lets the special vehicle's timer count down in
            // Update.
            if (col.gameObject.tag == "Ground")
            {
                CarControlNew.isGrounded = true;
                Invoke("ClearGroundDestroyCars", 1f);
            }
            // Ends the shield whether or not one is active, so the blast and power-over sound
            // still play without a shield.
            if (col.gameObject.tag == "BacCollider")
            {
                 Invoke("ShieldFadeOut",0f);
            }
               // Plays particles on children 1 and 2, then pushes the car right with a force of
               // 5000–10019 and up with 5600–15499. Integer Random.Range excludes its upper bound.
               // The box collider is disabled first so the same car cannot be counted twice before
               // its destruction 1 s later.
               if (col.gameObject.tag == "PoliceCar")
            {
                col.gameObject.transform.GetChild(2).GetComponent<ParticleSystem>().Play();

                col.gameObject.transform.GetChild(1).GetComponent<ParticleSystem>().Play();
                col.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.right* UnityEngine.Random.Range(5000,10020) );
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
                col.gameObject.GetComponent<Rigidbody>().AddForce(transform.up*UnityEngine.Random.Range(5600,15500) );
                PoliceCarDestroyed++;
                Destroy(col.gameObject,1f);
            }

    }
    /// <summary>
    /// Scheduled with different delays by several collision branches; see the note on
    /// isGroundDestroyCars.
    /// </summary>
    void ClearGroundDestroyCars()
    {
        isGroundDestroyCars = false;
    }
    void ResetBackCollision()
    {
            backColllsion = false;
    }
    /// <summary>
    /// Re-arms magnetOnce so a later isMagnetEnabled triggers a new effect and timer. It also
    /// clears the shared startBoosters flag, which changes how the next magnet or booster picks its
    /// duration.
    /// </summary>
    public void MagnetFadeOut()
    {
                   blastParticle.Play();
        powerOverSound.Play();
        magnetEffect.SetActive(false);
        isMagnetEnabled = false;
        magnetOnce = true;
        StartingManager.startBoosters = false;



    }
     /// <summary>
     /// Re-arms shieldOnce so the shield effect can show again the next time isShieldEnabled is
     /// set.
     /// </summary>
     public void ShieldFadeOut()
    {
                    blastParticle.Play();
        powerOverSound.Play();
        shieldEffect[CarSelection.carcounter].SetActive(false);
        isShieldEnabled = false;
        shieldOnce = true;
        StartingManager.startBoosters = false;


    }
     /// <summary>
     /// Undoes everything the booster branch in Update turned on. It stops the booster sound,
     /// unmutes the car's engine audio and hides both booster displays. Blur fades out afterwards
     /// in Update because isBoosterEnabled is now false.
     /// </summary>
     public void BoltFadeOut()
    {
        blastParticle.Play();
        powerOverSound.Play();
        if (boosterSound.isPlaying)
        {
            boosterSound.Stop();
        }
        boltOnce = true;
        boltEffect[CarSelection.carcounter].SetActive(false);
        isBoosterEnabled = false;
        PlayerCars[CarSelection.carcounter].GetComponent<AudioSource>().mute = false;
        boosterPowerUp.SetActive(false);
        boostersss.SetActive(false);
        StartingManager.startBoosters = false;

    }
    /// <summary>
    /// Invoked 1 s after each frame of blur fade-out. Speed therefore returns to maxSpeed, and blur
    /// is disabled, about 1 s after the fade ends.
    /// </summary>
    public void CarSpeedFunction()
    {
        CarControlNew.carSpeed = CarControlNew.Instance.maxSpeed;
        Cameraaa.GetComponent<MotionBlur>().enabled = false;
    }
    

    /// <summary>
    /// Together with BlinkingFunctionFalse this forms a blink loop: child 0 hides, shows again 0.2
    /// s later, and the cycle repeats 0.4 s after that. The IsInvoking checks stop calls from
    /// stacking. specialNumber must be 1–5 here, or the index becomes invalid.
    /// </summary>
    public void BlinkingFunction()
    {
        if (!IsInvoking("BlinkingFunctionFalse"))
        {
            Invoke("BlinkingFunctionFalse", 0.2f);
                 
           SpecialCars[specialNumber-1].transform.GetChild(0).gameObject.SetActive(false);

        }

    }
    public void BlinkingFunctionFalse()
    {
        if (!IsInvoking("BlinkingFunction"))
        {
            SpecialCars[specialNumber - 1].transform.GetChild(0).gameObject.SetActive(true);
            Invoke("BlinkingFunction", 0.4f);

        }
    }
    /// <summary>
    /// Blinks child 0 of the active special vehicle three times, 0.25 s off and 0.25 s on, which
    /// takes 1.5 s. It then restores the player car and sets specialNumber to 0.
    /// specialCarActivated stays true, so the timer keeps running until Update's zero branch
    /// finishes the reset.
    /// </summary>
    IEnumerator BlinkBeforeSwapBack()
    {
        for (int i = 0; i <= 2; i++)
        {
            if (!blinkingSound.isPlaying)
            {
                blinkingSound.Play();
            }
            yield return new WaitForSeconds(0.25f);
            SpecialCars[specialNumber-1].transform.GetChild(0).gameObject.SetActive(false);
            yield return new WaitForSeconds(0.25f);
            SpecialCars[specialNumber-1].transform.GetChild(0).gameObject.SetActive(true);

        }
        if (blinkingSound.isPlaying)
        {
            blinkingSound.Stop();
        }
        PlayerCars[CarSelection.carcounter].SetActive(true);
        powerOverSound.Play();
           blastParticle.Play();

        istruckPurchased = false;

        specialNumber = 0;
        SpecialCars[1].SetActive(false);
        SpecialCars[2].SetActive(false);
        SpecialCars[0].SetActive(false);
        SpecialCars[3].SetActive(false);
        PlayerCars[CarSelection.carcounter].SetActive(true);
        SpecialCars[4].SetActive(false);
    }
    /// <summary>
    /// Costs 500 cash, deducted and saved at once. carNumber 0–4 becomes specialNumber 1–5. The
    /// swap itself happens on the next playing frame, when Update sees istruckPurchased. A purchase
    /// adds 10 seconds, so level 0 of a vehicle gives 13 + 10 = 23 seconds.
    /// </summary>
    public void SpecialCarSwaperStart(int carNumber)
    {
        if (CarSelection.cash >= 500)
        {
            CarSelection.cash = CarSelection.cash - 500;
            PlayerPrefs.SetInt("Cash", CarSelection.cash);
            buyButtons.SetActive(false);
            istruckPurchased = true;
            specialNumber = carNumber + 1;
            itemPurchased.SetActive(true);
            itemPurchasedFireWork.SetActive(true);
            specialCarActiveTimerr = TimerArray[PlayerPrefs.GetInt("specialCarUpgrations" + specialNumber)]+10;
            buyText.text = "Purchased";
            if (carNumber == 0)
            {
                getBigFoot = 1;
            }
            if (carNumber == 1)
            {
                getTank = 1;
            }
            if (carNumber == 2)
            {
                getFireTruck = 1;
            }
            if (carNumber == 3)
            {
                getPlane = 1;
            }
            if (carNumber == 4)
            {
                getUFO = 1;
            }
        }
        else
        {
            notEnoughCash.SetActive(true);
            buyButtons.SetActive(true);
        }

    }
    /// <summary>
    /// Invoked 0.1 s after the booster starts, so the indicator images show three for a moment
    /// before clearing.
    /// </summary>
    public void ResetBoostersCount()
    {
        boostersCount = 0;
    }
    void hideGamePlay()
    {
        gamePlayCanvas.SetActive(false);
    }

    /// <summary>
    /// Integer Random.Range(0, 6) returns 0–5, so boosteredSound needs at least six entries.
    /// </summary>
    void PlayBoosteredSound()
    {
        boosteredSound[UnityEngine.Random.Range(0,6)].Play();
    }
    /// <summary>
    /// All per-frame work runs only while the race has started, the game is not paused and the run
    /// is not over.
    /// </summary>
    void Update()
    {
        
      if (StartingManager.isGameStarted && !GamePlayManager.isPaused && isGameOver == false)
        {

           
                   // Completes a purchase from SpecialCarSwaperStart on the first frame of play
                   // after it.
                   if (istruckPurchased)
                {
                    blastParticle.Play();
                    PlayerCars[CarSelection.carcounter].SetActive(false);
                    istruckPurchased = false;
                    Triggerrr.isLanding = true;
                    SpecialCars[specialNumber-1].SetActive(true);
                    CarSelection.specialCarNumber = specialNumber;
                    specialCarActivated = true;
                }

            if (specialNumber == 4)
            {

               planePoints[0].SetActive(true);
               planePoints[1].SetActive(true);
            }
            else if (specialNumber != 4)
            { 
                 planePoints[0].SetActive(false);
               planePoints[1].SetActive(false);
            }

                        // magnetOnce lets this run once per magnet. Without startBoosters, the
                        // duration comes from the stored "Magnet" level; with it, the duration is
                        // a random 13–20 seconds.
                        if (isMagnetEnabled && magnetOnce)
            {
                magnetOnce = false;
                magnetEffect.SetActive(true);
               if (!StartingManager.startBoosters)
                {
                  magnetTime = powerUpArrays[PlayerPrefs.GetInt("Magnet" + CarSelection.carcounter)];
            
           
                     Invoke("MagnetFadeOut",magnetTime);
                    
                }
                if(StartingManager.startBoosters)
                {
                    Invoke("MagnetFadeOut",UnityEngine.Random.Range(13,21));
                         
                }
                    
            }
             // Engine audio is muted at 55 speed or less. During a booster, the block below mutes
             // it again in the same frame regardless of speed.
             if (CarControlNew.carSpeed <= 55)
            {
                PlayerCars[CarSelection.carcounter].GetComponent<AudioSource>().mute = true;
            }
            else
            {
                   PlayerCars[CarSelection.carcounter].GetComponent<AudioSource>().mute = false;
            }


            if (isBoosterEnabled)
            {
              
                // Blur rises by 0.041 each frame while at or below 0.25. From 0 it takes seven
                // frames, stopping at 0.287.
                if (Cameraaa.GetComponent<MotionBlur>().blurAmount <= 0.25f)
                {
                    Cameraaa.GetComponent<MotionBlur>().blurAmount += 0.041f;
                }


            }
            else if (!isBoosterEnabled)
            {
              
                // Blur falls by 0.011 each frame while at or above 0.05. From 0.287 that takes 22
                // frames, ending at 0.045. Each of those frames holds speed at maxSpeed - 10 and
                // schedules another CarSpeedFunction call.
                if (Cameraaa.GetComponent<MotionBlur>().blurAmount >= 0.05f)
                {
                    Cameraaa.GetComponent<MotionBlur>().blurAmount -= 0.011f;
                    CarControlNew.carSpeed = CarControlNew.Instance.maxSpeed - 10f;
                    Invoke("CarSpeedFunction",1f);
                    
                }
            }
            // Three collected items start the booster, which also ends any shield. Its length is
            // the stored "Turbo" level through powerUpArrays, or a random 13–20 seconds when
            // startBoosters is set. The animator runs slower in the random case.
            if(boostersCount>=3 && boltOnce)
            {
                boltOnce = false;
                boltEffect[CarSelection.carcounter].SetActive(true);
                   Invoke("PlayBoosteredSound",UnityEngine.Random.Range(1f,3f));
                isShieldEnabled = false;
                shieldEffect[CarSelection.carcounter].SetActive(false);
                boostersss.SetActive(true);
                Cameraaa.GetComponent<MotionBlur>().enabled = true;
                isBoosterEnabled = true;
               
                     if (!StartingManager.startBoosters)
                {
                     // The duration uses the level stored under the "Turbo" key for this car,
                     // through powerUpArrays.
                     boosterTime = powerUpArrays[PlayerPrefs.GetInt("Turbo" + CarSelection.carcounter)];
                    Invoke("BoltFadeOut",boosterTime);
                    boosterPowerUp.SetActive(true);
                   boosterPowerUp.GetComponent<Animator>().speed = 0.97f;
                        
                }
                if(StartingManager.startBoosters)
                {
                    Invoke("BoltFadeOut",UnityEngine.Random.Range(13,21));
                    boosterPowerUp.SetActive(true);
                    boosterPowerUp.GetComponent<Animator>().speed = 0.4f;

                }
                Invoke("ResetBoostersCount", 0.1f);
            }
            if (isBoosterEnabled)
            {
                PlayerCars[CarSelection.carcounter].GetComponent<AudioSource>().mute = true;
                if (!boosterSound.isPlaying)
                {
                    boosterSound.Play();
                }
            }



            // shieldOnce makes the effect switch on once per shield; ShieldFadeOut re-arms it.
            if (isShieldEnabled && shieldOnce)
            {
                shieldOnce = false;
                shieldEffect[CarSelection.carcounter].SetActive(true);
            }


                // The special vehicle's time only runs while grounded, so time spent in the air
                // after a swap or ramp is free.
                if (specialCarActivated == true && CarControlNew.isGrounded == true)
                {
                    specialCarActiveTimerr -= Time.deltaTime;
                }

                // The last 3 seconds set isBlinking. isBlinkingOnce lets the blink coroutine start
                // only once per activation.
                if (specialCarActiveTimerr <= 3 && specialCarActiveTimerr > 0)
                {
                    isBlinking = true;
                    if (!blinkingSound.isPlaying)
                    {
                        blinkingSound.Play();
                    }
                }
                if (isBlinking  && !isBlinkingOnce)
                {
                    isBlinking = false;
                    isBlinkingOnce = true;
                    StartCoroutine("BlinkBeforeSwapBack");
                }
                // On expiry all special vehicles are hidden and the player car returns. The timer
                // is parked at 10, above the 3-second blink window, and it stops counting because
                // specialCarActivated is now false.
                if (specialCarActiveTimerr <= 0)
                {
                    specialCarActivated = false;
                    isBlinking = false;
                    isBlinkingOnce = false;
                    StopCoroutine("BlinkBeforeSwapBack");
                    specialCarActiveTimerr = 10;
                    specialNumber = 0;
                    SpecialCars[1].SetActive(false);
                    SpecialCars[2].SetActive(false);
                    SpecialCars[0].SetActive(false);
                    SpecialCars[3].SetActive(false);
                    PlayerCars[CarSelection.carcounter].SetActive(true);
                    SpecialCars[4].SetActive(false);
                }


            // First race frame only. Setting lastPosition here keeps the distance from counting
            // the jump from an old position. The clock is 55 seconds with the timer purchase and
            // 45 without it.
            if (StartingManager.isGameStarted == true && raceStartOnce == true)
            {
                raceStartOnce = false;


                lastPosition = transform.position;
                if (StartingManager.isTimerPurchased)
                {
                    Gametime = 55;
                    timerSlider.maxValue = 55;
                    timerSlider.value = 55;
                }
                if (!StartingManager.isTimerPurchased)
                {
                    Gametime = 45;
                    timerSlider.maxValue = 45;
                    timerSlider.value = 45;
                }
            }
            if (StartingManager.isGameStarted == true)
            {
                timer += Time.deltaTime;

                // Distance is the sum of each frame's movement. The display rounds it and divides
                // by 3 using integer division, so 100.6 is shown as 101 / 3 = 33.
                distanceTravelled +=Vector3.Distance(transform.position, lastPosition);

                lastPosition = transform.position;

                gamePlayTxt[0].text = coinCounter.ToString();
                gamePlayTxt[1].text = (Mathf.RoundToInt(distanceTravelled)/3).ToString();
               



                // The clock and slider freeze once the level goal is complete.
                if (!LevelsRunGoals.isGoalCompleted)
                {
                    Gametime -= Time.deltaTime;
                   
                    timerSlider.value -= Time.deltaTime;

                }
                GametimeText.text = Mathf.RoundToInt(Gametime) + "\"";



                // The first warning sound plays only while the clock is between 10 and 9 seconds.
                if (Gametime <= 10 && Gametime >= 9)
                {
                    if (!timeOverSound1.isPlaying)
                    {
                        timeOverSound1.Play();
                    }
                }
                if (Gametime <= 5 && Gametime > 0)
                {
                    if (!timeOverSound.isPlaying)
                    {
                        timeOverSound.Play();
                    }
                }
                if (Gametime > 5 )
                {
                    if ( timeOverSound.isPlaying)
                    {
                        timeOverSound.Stop();
                    }
                }

                // After time runs out, speed falls by 1.1 every frame until the game-over check
                // below catches it at zero.
                if (Gametime <= 0)
                {
                    CarControlNew.carSpeed -= 1.1f;
                    Gametime = 0;
                    timerSlider.value = 0;
                }
                if (!LevelsRunGoals.isGoalCompleted)
                {
                    // Game over happens only while the goal is incomplete. The revive panel opens,
                    // both tags become "DummyPlayer" and the gameplay canvas hides 1.1 s later.
                    if (CarControlNew.carSpeed <= 0)
                    {
                        CarControlNew.carSpeed = 0;
                        isGameOver = true;
                        RevivePanal.SetActive(true);
                        this.gameObject.tag = "DummyPlayer";

                        Invoke("hideGamePlay", 1.1f);
                        this.gameObject.transform.GetChild(0).tag = "DummyPlayer";

                    }
                    if (CarControlNew.carSpeed > 0)
                    {

                        this.gameObject.tag = "Player";
                        this.gameObject.transform.GetChild(0).tag = "Child";
                    }
                }
            }

            // boostersCount maps to the three img indicators. Values above 3 match no branch and
            // leave the images as they were.
            if (boostersCount == 0)
            {
                img[0].SetActive(false);
                img[1].SetActive(false);
                img[2].SetActive(false);

            }
            if (boostersCount == 1)
            {
                img[0].SetActive(true);
                img[2].SetActive(false);
                img[1].SetActive(false);

            }
            if (boostersCount == 2)
            {
                img[0].SetActive(true);
                img[2].SetActive(false);
                img[1].SetActive(true);

            }
            if (boostersCount == 3)
            {
                img[0].SetActive(true);
                img[1].SetActive(true);
                img[2].SetActive(true);

            }

        }
        
        
    }
}
