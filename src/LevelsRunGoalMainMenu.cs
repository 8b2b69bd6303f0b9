using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.Advertisements;


/// <summary>
/// Drives the main-menu mission panel. The static is* flags, target and goalsValues carry the
/// chosen goal to other scenes, so only one of the flags should be true at a time. The exception is
/// isCollectCoins, which goal 0 and goal 13 both set.
/// </summary>
public class LevelsRunGoalMainMenu : MonoBehaviour
{

    public static bool isCollectCoins;
    public static bool isRunFor;
    public static bool isJump;
    public static bool isOnAir;
    public static bool isDestroyPolice;
    public static bool isCheckpoint;
    public static bool isCollectBigCoins;
    public static bool isCollectShield;
    public static bool isCollectBolt;
    public static bool isCollectMagnet;
    public static bool isGetTank;
    public static bool isGetBigfoot;
    public static bool isGetUFO;
    public static bool isGetPlane;
    public static bool isGetFiretruck;
    public static bool isCarDestroyWithTank;
    public static bool isCarDestroyWithBigfoot;
    public static bool isCarDestroyWithUFO;
    public static bool isCarDestroyWithPlane;
    public static bool isCarDestroyWithFiretruck;
    public static bool isCheckpointWithTurbo;
    public static bool isDestroyCarsInTurbo;
    public static bool isDestroyCarsWithSpecialCars;
    public static bool isReachCombo;

    int goalNumber;
    /// <summary>
    /// Holds the goal count. While a goal is on screen it mirrors the "CurrentLevels" pref, so the
    /// goal text and the saved progress use the same number.
    /// </summary>
    public static int target;
    /// <summary>
    /// Indexed by goal number 0–24 together with targetValuesMax. Both arrays need at least 25
    /// entries, or SetGoal throws for the higher goal numbers.
    /// </summary>
    public int[] targetValuesMin;
    public int[] targetValuesMax;
    /// <summary>
    /// Scratch array that SetGoal and NotClearMission use to pick one flag. The loops write
    /// indices 0–24, so it needs a length of at least 25.
    /// </summary>
    public bool[] catergorizeValues;
   
    public static int levelValue;
    /// <summary>
    /// Counts the starter goals already done. The value 10 switches the panel from the fixed list
    /// to random goals.
    /// </summary>
    public static int staticLevelNumber;

    [Space]
    public int lastMissionNumber;

    public Text runGoalText;
    public static string goalsValues;


    [Space]
    public GameObject notenoughCash,PurchaseDiamonds;
    public GameObject staticLevelCanvas;

    public int diamondPrice;

    public Animator anim;

    public GameObject fireWork;

    public AudioSource buttonSound;
    public AudioSource buttonSound1;

    void Start()
    {
        PurchaseDiamonds.SetActive(false);


        staticLevelCanvas.SetActive(false);

        // This reads the saved goal count before the key is checked. A missing key yields 0.
        target = PlayerPrefs.GetInt("CurrentLevels");


        // skip level price
        diamondPrice = 1;

        //hide firework when start the scene
        fireWork.SetActive(false);

        if (!PlayerPrefs.HasKey("CurrentLevels"))
        {
            // On first launch this seeds "CurrentLevels" from the static staticLevelNumber, which
            // is still 0 at that point unless another scene has already set it.
            PlayerPrefs.SetInt("CurrentLevels", staticLevelNumber);

        }
        //check if there is a key that has a value of the last mission number 
        if (!PlayerPrefs.HasKey("CurrentMissionDetail"))
        {
            //if no key there set the value (key value ) to 0
            lastMissionNumber = 0;
            PlayerPrefs.SetInt("CurrentMissionDetail", lastMissionNumber);

        }
            // A missing "StaticLevels" key means a fresh player, so progress starts at the first
            // fixed goal with a target of 0.
            if (!PlayerPrefs.HasKey("StaticLevels"))
            {
                target = 0;
            lastMissionNumber = PlayerPrefs.GetInt("CurrentMissionDetail");
            staticLevelNumber = 0;
            PlayerPrefs.SetInt("StaticLevels", staticLevelNumber);
            }
        else
        {
            staticLevelNumber = PlayerPrefs.GetInt("StaticLevels");
        }
        levelValue = 0;

            // Once all 10 starter goals are done, this writes target back to "CurrentLevels". The
            // value is the one read at the top of Start, so the saved count is unchanged here.
            if (PlayerPrefs.GetInt("StaticLevels") == 10)
            {
                PlayerPrefs.SetInt("CurrentLevels", target);
                        
            }
            //finally we levels is 10 it means the complete levelnumber(Flag) will be checked
            if (PlayerPrefs.GetInt("StaticLevels") == 10)
            {
                //if complete lave is checked with the value 1 means that the present day missions is completed with some values which will be set in it at set_value
                if(PlayerPrefs.GetInt("complete")==1)
                {        
                            //if the mission gets complete with complete flag with value 1 then we will immediately play a new day mission inside of diamond missions with the random numbers
                            if(PlayerPrefs.GetInt("Experience")>= 4)
                            {
                                
                                goalNumber = Random.Range(0, 25);

                                isReachCombo = false;
                                isDestroyCarsWithSpecialCars = false;
                                isDestroyCarsInTurbo = false;
                                isCheckpointWithTurbo = false;
                                isCarDestroyWithFiretruck = false;
                                isCarDestroyWithPlane = false;
                                isCarDestroyWithUFO = false;
                                isCarDestroyWithBigfoot = false;
                                isCarDestroyWithTank = false;
                                isGetFiretruck = false;
                                isGetPlane = false;
                                isGetUFO = false;
                                isGetBigfoot = false;
                                isGetTank = false;
                                isCollectMagnet = false;
                                isCollectBolt = false;
                                isCollectShield = false;
                                isCollectBigCoins = false;
                                isCheckpoint = false;
                                isDestroyPolice = false;
                                isOnAir = false;
                                isJump = false;
                                isRunFor = false;
                                isCollectCoins = false;
                                // SetGoal waits one frame before it picks target. The immediate
                                // ShowGoalText call can therefore show the old target, and the
                                // delayed call inside SetGoal redraws the text with the new one.
                                StartCoroutine(SetGoal(goalNumber));

                                Invoke("ShowGoalText", 0);
                            }
                            else
                            {
                                goalNumber = Random.Range(0, 16);

                        
                                isReachCombo = false;
                                isDestroyCarsWithSpecialCars = false;
                                isDestroyCarsInTurbo = false;
                                isCheckpointWithTurbo = false;
                                isCarDestroyWithFiretruck = false;
                                isCarDestroyWithPlane = false;
                                isCarDestroyWithUFO = false;
                                isCarDestroyWithBigfoot = false;
                                isCarDestroyWithTank = false;
                                isGetFiretruck = false;
                                isGetPlane = false;
                                isGetUFO = false;
                                isGetBigfoot = false;
                                isGetTank = false;
                                isCollectMagnet = false;
                                isCollectBolt = false;
                                isCollectShield = false;
                                isCollectBigCoins = false;
                                isCheckpoint = false;
                                isDestroyPolice = false;
                                isOnAir = false;
                                isJump = false;
                                isRunFor = false;
                                isCollectCoins = false;
                                StartCoroutine(SetGoal(goalNumber));

                                Invoke("ShowGoalText", 0);
                            }
                        }
            
                if (PlayerPrefs.GetInt("complete") == 0)
                {
                    // else if the complete flag was unsuccessfull the day is at the same last day mission
                    //so the mission wont update
                    Invoke("ShowGoalText", 0);
            
                    // This rebuilds the flags from the saved "CurrentMissionDetail" and
                    // "CurrentLevels", so an unfinished goal survives a restart with the same
                    // target.
                    Invoke("NotClearMission", 0);
                    }

                }
                else if (PlayerPrefs.GetInt("StaticLevels") != 10)
                {
                    // Fixed starter goals 0–9. Only the text is set here, and no is* flag is
                    // raised for them.
                    if (staticLevelNumber == 0)
                    {
                        runGoalText.text = " Run for 1000 Meters ";
                        goalsValues = runGoalText.text;
                    }
                    if (staticLevelNumber == 1)
                    {
                        runGoalText.text = " Collect 15 Coins ";
                        goalsValues = runGoalText.text;
                    }
                    if (staticLevelNumber == 2)
                    {
                        runGoalText.text = " Collect 3 Bolts ";
                        goalsValues = runGoalText.text;
                    }
                    if (staticLevelNumber == 3)
                    {
                        runGoalText.text = " Pick 1 Shield ";
                        goalsValues = runGoalText.text;
                    }
                    if (staticLevelNumber == 4)
                    {
                        runGoalText.text = " Pick 1 Magnet ";
                        goalsValues = runGoalText.text;
                    }
                    if (staticLevelNumber == 5)
                    {
                        runGoalText.text = " Destroy a Traffic Car in Turbo Mode ";
                        goalsValues = runGoalText.text;
                    }
                    if (staticLevelNumber == 6)
                    {
                        runGoalText.text = " Get Monster Truck ";
                        goalsValues = runGoalText.text;
                    }
                    if (staticLevelNumber == 7)
                    {
                        runGoalText.text = " Jump 1 Time From a Truck ";
                        goalsValues = runGoalText.text;
                    }
                    if (staticLevelNumber == 8)
                    {
                        runGoalText.text = " Cross 2 CheckPoints ";
                        goalsValues = runGoalText.text;
                    }
                    if (staticLevelNumber == 9)
                    {
                        runGoalText.text = " Reach 2 Combos ";
                        goalsValues = runGoalText.text;
                    }
                  }

        // This is re-read at the end so the field matches the saved goal number on every path
        // through Start.
        lastMissionNumber = PlayerPrefs.GetInt("CurrentMissionDetail");

    }

    private void Hide()
    {
        fireWork.SetActive(false);
    }

    /// <summary>
    /// A skip is possible only while the firework is hidden. This blocks a second paid skip during
    /// the 1.25 s effect.
    /// </summary>
    public void SkipLevel()
    {

        if (fireWork.activeSelf == false)
        {
            // Paid skips apply only to random goals. During the starter goals the info canvas
            // opens instead and no diamonds are spent.
            if (PlayerPrefs.GetInt("StaticLevels") == 10)
            {
                if (CarSelection.diamonds >= diamondPrice)
                {
                    isReachCombo = false;
                    isDestroyCarsWithSpecialCars = false;
                    isDestroyCarsInTurbo = false;
                    isCheckpointWithTurbo = false;
                    isCarDestroyWithFiretruck = false;
                    isCarDestroyWithPlane = false;
                    isCarDestroyWithUFO = false;
                    isCarDestroyWithBigfoot = false;
                    isCarDestroyWithTank = false;
                    isGetFiretruck = false;
                    isGetPlane = false;
                    isGetUFO = false;
                    isGetBigfoot = false;
                    isGetTank = false;
                    isCollectMagnet = false;
                    isCollectBolt = false;
                    isCollectShield = false;
                    isCollectBigCoins = false;
                    isCheckpoint = false;
                    isDestroyPolice = false;
                    isOnAir = false;
                    isJump = false;
                    isRunFor = false;
                    isCollectCoins = false;
                    isDestroyPolice = false;
                    // The diamond balance is saved right away, so the cost holds even if the scene
                    // closes before the new goal is stored.
                    CarSelection.diamonds -= diamondPrice;
                    PlayerPrefs.SetInt("Diamonds", CarSelection.diamonds);
                    // A skipped goal is always drawn from goals 0–15, whatever the player's
                    // "Experience" is.
                    goalNumber = Random.Range(0, 16);
                    StartCoroutine(SetGoal(goalNumber));


                    //firework animation is setted onto the skip has been pressed
                    anim.SetTrigger("skipedd");

                    //initial toggle change of firework variable onto true and in 1.25s to off
                    fireWork.SetActive(true);
                    // 1.25 s is the time the firework stays on screen. Hide also re-enables
                    // skipping by making fireWork inactive.
                    Invoke("Hide", 1.25f);
                    buttonSound1.Play();
                }
                else
                {
                    //if number of diamonds are low on count then the plus button or new window will be opened for further purchase
                    PurchaseDiamonds.SetActive(true);
                }
            }
            else
            {

                //if levels is setted something other than the diamond levels - staticLevel still has to go
                //for further diamond levels popup another window will be opened
                //for this no.of diamonds are unnecessary
                buttonSound.Play();
                staticLevelCanvas.SetActive(true);
            }

        }
    }

    //this is for the staticLevel canvas which comes when user skips a level which is too far away
    public void back()
    {
        staticLevelCanvas.SetActive(false);
        buttonSound.Play();
    }



    //depending upon the random the variable a text is printed onto the text box with particular string value
    public void ShowGoalText()
    {

        // The goal number selects the sentence, and target fills in the count. Numbers outside
        // 0–24 leave the text as it was, but goalsValues is still copied from it.
        if (goalNumber == 0)
        {

            runGoalText.text = " Collect " + target + " Coins ";

        }
        if (goalNumber == 1)
        {
            runGoalText.text = " Run for " + target + " Meters ";
        }
        if (goalNumber == 2)
        {
            runGoalText.text = " Jump " + target + " Time ";
        }
        if (goalNumber == 3)
        {
            runGoalText.text = " Be On Air for "+ target +" Time ";
        }
        if (goalNumber == 4)
        {
            runGoalText.text = " Destroy " + target + " Police Cars ";
        }
        if (goalNumber == 5)
        {

            runGoalText.text = " Cross " + target + " CheckPoint ";
        }
        if (goalNumber == 6)
        {
            runGoalText.text = " Collect " + target + " Big Coins ";
        }
        if (goalNumber == 7)
        {
            runGoalText.text = " Pick Shield for " + target + " Times ";
        }
        if (goalNumber == 8)
        {
            runGoalText.text = " Pick " + target + " Bolts ";
        }
        if (goalNumber == 9)
        {
            runGoalText.text = " Pick " + target + " Magnets ";
        }
        if (goalNumber == 10)
        {
            runGoalText.text = " Use Big Foot for " + target + " Time ";
        }
        if (goalNumber == 11)
        {
            runGoalText.text = " Destroy " + target + " Cars with BigFoot ";
        }
        if (goalNumber == 12)
        {

            runGoalText.text = " Reach " + target + " Check Points in Turbo";
        }
        if (goalNumber == 13)
        {

            // Goal 13 uses the same wording and the same flag as goal 0, but it has its own
            // min/max slot.
            runGoalText.text = " Collect " + target + " Coins ";
        }
        if (goalNumber == 14)
        {
            runGoalText.text = " Eliminate " + target + " Traffic cars in Turbo ";
        }
        if (goalNumber == 15)
        {
            runGoalText.text = " Eliminate " + target + " Traffic Cars with any Special Car";
        }
        if (goalNumber == 16)
        {

            runGoalText.text = " Reach " + target + " Combos ";
        }
        if (goalNumber == 17)
        {
            runGoalText.text = " Destroy " + target + " Cars with UFO ";
        }
        if (goalNumber == 18)
        {
            runGoalText.text = " Destroy " + target + " Cars with Plane ";
        }
        if (goalNumber == 19)
        {

            runGoalText.text = " Destroy " + target + " Cars with FireTruck ";
        }
        if (goalNumber == 20)
        {

            runGoalText.text = " Use Tank for " + target + " Time ";
        }
        if (goalNumber == 21)
        {

            runGoalText.text = " Use UFO for " + target + " Time ";
        }
        if (goalNumber == 22)
        {

            runGoalText.text = " Use Plane for " + target + " Time ";
        }
        if (goalNumber == 23)
        {

            runGoalText.text = " Use FireTruck for " + target + " Time ";
        }
        if (goalNumber == 24)
        {
            runGoalText.text = " Destroy  " + target + " Cars with Tank";
        }

        goalsValues = runGoalText.text;
    }

    //SetGoal is for initializing of levels and random 
    public IEnumerator SetGoal(int value)
    {
        //initially all the flags of diamond misson is set false
        isReachCombo = false;
        isDestroyCarsWithSpecialCars = false;
        isDestroyCarsInTurbo = false;
        isCheckpointWithTurbo = false;
        isCarDestroyWithFiretruck = false;
        isCarDestroyWithPlane = false;
        isCarDestroyWithUFO = false;
        isCarDestroyWithBigfoot = false;
        isCarDestroyWithTank = false;
        isGetFiretruck = false;
        isGetPlane = false;
        isGetUFO = false;
        isGetBigfoot = false;
        isGetTank = false;
        isCollectMagnet = false;
        isCollectBolt = false;
        isCollectShield = false;
        isCollectBigCoins = false;
        isCheckpoint = false;
        isDestroyPolice = false;
        isOnAir = false;
        isJump = false;
        isRunFor = false;
        isCollectCoins = false;
        // Waiting zero seconds still defers the rest of the method to the next frame. All flags
        // stay false until then.
        yield return new WaitForSeconds(0);

        //then catogorize values is set onto all false as soon as the flags are set onto false
        for (int i = 0; i <= 24; i++)
        {
            // Every slot is cleared first, so only the chosen goal's slot is true when the flags
            // are copied below.
            catergorizeValues[i] = false;
        }

        //based upon the given value the matching catogoriseValues entry is set to true
        catergorizeValues[value] = true;

        //random values are initiate from the range of set inside of targetValueMin and targetValueMax
        target = Random.Range(targetValuesMin[value], targetValuesMax[value]);
        // The 0.1 s delay lets the text show the target that was just picked.
        Invoke("ShowGoalText", .1f);

        isCollectCoins = catergorizeValues[0];
        isRunFor = catergorizeValues[1];
        isJump = catergorizeValues[2];
        isOnAir = catergorizeValues[3];
        isDestroyPolice = catergorizeValues[4];
        isCheckpoint = catergorizeValues[5];
        isCollectBigCoins = catergorizeValues[6];
        isCollectShield = catergorizeValues[7];
        isCollectBolt = catergorizeValues[8];
        isCollectMagnet = catergorizeValues[9];
        isGetBigfoot = catergorizeValues[10];
        isCarDestroyWithBigfoot = catergorizeValues[11];
        isCheckpointWithTurbo = catergorizeValues[12];
        isCollectCoins = catergorizeValues[0] || catergorizeValues[13];
        isDestroyCarsInTurbo = catergorizeValues[14];
        isDestroyCarsWithSpecialCars = catergorizeValues[15];
        isReachCombo = catergorizeValues[16];
        isCarDestroyWithUFO = catergorizeValues[17];
        isCarDestroyWithPlane = catergorizeValues[18];
        isCarDestroyWithFiretruck = catergorizeValues[19];
        isGetTank = catergorizeValues[20];
        isGetUFO = catergorizeValues[21];
        isGetPlane = catergorizeValues[22];
        isGetFiretruck = catergorizeValues[23];
        isCarDestroyWithTank = catergorizeValues[24];


        // The goal number and the target are both saved, so NotClearMission can rebuild this exact
        // goal after a restart.
        PlayerPrefs.SetInt("CurrentMissionDetail", value);
        lastMissionNumber = PlayerPrefs.GetInt("CurrentMissionDetail");

        PlayerPrefs.SetInt("CurrentLevels", target);

        // This stops coroutines started under the string name. Those started here by IEnumerator
        // are not affected, and this one ends anyway when the method returns.
        StopCoroutine("SetGoal");

    }

    /// <summary>
    /// Restores the unfinished goal from prefs instead of drawing a new one. lastMissionNumber must
    /// lie between 0 and 24, or the array write throws.
    /// </summary>
    public void NotClearMission()
    {

        isReachCombo = false;
        isDestroyCarsWithSpecialCars = false;
        isDestroyCarsInTurbo = false;
        isCheckpointWithTurbo = false;
        isCarDestroyWithFiretruck = false;
        isCarDestroyWithPlane = false;
        isCarDestroyWithUFO = false;
        isCarDestroyWithBigfoot = false;
        isCarDestroyWithTank = false;
        isGetFiretruck = false;
        isGetPlane = false;
        isGetUFO = false;
        isGetBigfoot = false;
        isGetTank = false;
        isCollectMagnet = false;
        isCollectBolt = false;
        isCollectShield = false;
        isCollectBigCoins = false;
        isCheckpoint = false;
        isDestroyPolice = false;
        isOnAir = false;
        isJump = false;
        isRunFor = false;
        isCollectCoins = false;

        //all flags are setted onto the false

        for (int i =0; i <=24; i++)
        {
            catergorizeValues[i] = false;
        }

        //catogorize values are set in the position of last mission number which is incomplete
        catergorizeValues[lastMissionNumber] = true;



        target = PlayerPrefs.GetInt("CurrentLevels");

        // ShowGoalText reads goalNumber, so the field must be set to the restored goal before
        // the delayed redraw.
        goalNumber = lastMissionNumber;

        isCollectCoins = catergorizeValues[0];
        isRunFor = catergorizeValues[1];
        isJump = catergorizeValues[2];
        isOnAir = catergorizeValues[3];
        isDestroyPolice = catergorizeValues[4];
        isCheckpoint = catergorizeValues[5];
        isCollectBigCoins = catergorizeValues[6];
        isCollectShield = catergorizeValues[7];
        isCollectBolt = catergorizeValues[8];
        isCollectMagnet = catergorizeValues[9];
        isGetBigfoot = catergorizeValues[10];
        isCarDestroyWithBigfoot = catergorizeValues[11];
        isCheckpointWithTurbo = catergorizeValues[12];
        isCollectCoins = catergorizeValues[0] || catergorizeValues[13];
        isDestroyCarsInTurbo = catergorizeValues[14];
        isDestroyCarsWithSpecialCars = catergorizeValues[15];
        isReachCombo = catergorizeValues[16];
        isCarDestroyWithUFO = catergorizeValues[17];
        isCarDestroyWithPlane = catergorizeValues[18];
        isCarDestroyWithFiretruck = catergorizeValues[19];
        isGetTank = catergorizeValues[20];
        isGetUFO = catergorizeValues[21];
        isGetPlane = catergorizeValues[22];
        isGetFiretruck = catergorizeValues[23];
        isCarDestroyWithTank = catergorizeValues[24];

        PlayerPrefs.SetInt("CurrentMissionDetail", lastMissionNumber);

        Invoke("ShowGoalText", .1f);

        // This writes back the same value that was read above, which keeps "CurrentLevels"
        // matching target.
        PlayerPrefs.SetInt("CurrentLevels", target);

    }



}
