/*
 * Runs the revive offer and the game-over tally for one run. Start resets the run's counters and
 * the offer. Once ActivatePlayerCar.isGameOver is set, Update drains reviveSliderIMG while the
 * offer is open. ReviveCoins, ReviveDiamond or ReviveVideoReward each clear the game over, restore
 * the timer to 25 and set revivedTimes to 1. When the slider empties, or a second game over
 * follows a revive, Update fills the result texts once and starts six counting coroutines; the
 * score coroutine credits the total to CarSelection.cash and saves it. State is shared through
 * static fields on this and other classes, which Start resets at each scene start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ReviveManager : MonoBehaviour
{
    /// <summary>
    /// Start hides one of the first two entries, chosen by randValue, so only indexes 0 and 1 are
    /// touched here.
    /// </summary>
    public GameObject[] randomButtons;
    /// <summary>
    /// Either 0 or 1, because the int overload of Random.Range excludes its upper bound of 2. It is
    /// picked once per scene in Start.
    /// </summary>
    public int randValue;
 
    /// <summary>
    /// Static, so the value outlives this object. Each revive path sets it true, and it is set
    /// false when the fail screen shows.
    /// </summary>
    public static bool isRevived;
    /// <summary>
    /// Set only by ReviveVideo, just before the rewarded ad is shown; this class never reads it
    /// back.
    /// </summary>
    public bool ClickedOnRevived;
    public GameObject revivePanal,gameFail,gamePanal,notEnoughCash;
    public Image reviveSliderIMG;
    /// <summary>
    /// Stays 0 until a revive succeeds, then becomes 1. Update offers the timed revive only at 0
    /// and fails at once at 1, so a run can be revived only once.
    /// </summary>
    public static int revivedTimes;
    /// <summary>
    /// Assigned in Start, not Awake, so anything reading it before this Start runs sees whatever
    /// was stored there before.
    /// </summary>
    public static ReviveManager Instance;

    /// <summary>
    /// coinTxt, boosterTxt, MagnetTxt, shieldTxt and jumpTxt hold the point values being counted
    /// up. Update and score parse them back with Convert.ToInt32, so they must hold plain integers.
    /// </summary>
    public Text ScoreTXT, coinTxt, MagnetTxt, shieldTxt, boosterTxt, coinsMeasure , jumpTxt;
    /// <summary>
    /// Guards the cash credit at the end of score. It is true from Start until the first credit.
    /// </summary>
    bool creditPending;
    /// <summary>
    /// Guards the game-over tally in Update. It is true from Start until the tally first runs.
    /// </summary>
    bool tallyPending;

    /// <summary>
    /// Entries 0 to 4 receive the raw coin, booster, magnet, shield and jump counts, so at least
    /// five entries are needed.
    /// </summary>
    public Text[] textsArray;
    public Animator anim;

    public AudioSource buttonSound, buttonSound1, scoreCounterSound, reviveSound, reviveEnterSound, gameOverSound;
    public Text gameeeee;

    private bool reviveSoundStarted;

    /// <summary>
    /// When true (set through isClicked), Update drains the revive slider by 0.101 per frame
    /// instead of 0.004.
    /// </summary>
    private bool fastEnd;

    void Start()
    {
        // Start runs once per scene load, so every static counter reset below is zeroed for each
        // new run.
        Instance = this;
        revivedTimes = 0;
        creditPending = true;
        fastEnd = false;
        ClickedOnRevived = false;
        reviveSoundStarted = false;
        anim.SetBool("OnResume", false);
        anim.SetBool("OnPause", false);
        tallyPending = true;
        randValue = UnityEngine.Random.Range(0, 2);
        revivePanal.SetActive(false);
        reviveSliderIMG.fillAmount = 1;
        gameFail.SetActive(false);
        randomButtons[randValue].SetActive(false);
        isRevived = false;
        // Clears destroy counts kept as statics on other classes; these would otherwise carry over
        // from the previous run.
        TrafficestroyManager.destroyedCarsBooster = 0;
        CarControlNew.currentMonsterCarDestroyed = 0;
        CarControlNew.currentFireTruckCarDestroyed = 0;
        CarControlNew.currentplaneCarDestroyed = 0;
        CarControlNew.currenttankCarDestroyed = 0;
        CarControlNew.currentUFOCarDestroyed = 0;

    }
    /// <summary>
    /// Paid revive costing 800 cash. On success, both the cash and the running CoinsSpent total are
    /// written to PlayerPrefs. On failure, only notEnoughCash is shown and no state changes.
    /// buttonSound plays in both cases.
    /// </summary>
    public void ReviveCoins()
    {
        if (CarSelection.cash >= 800)
        { 
            reviveEnterSound.Play();
            CarSelection.cash -= 800;
            PlayerPrefs.SetInt("Cash", CarSelection.cash);
            CarSelection.CoinsSpent += 800;
            PlayerPrefs.SetInt("CoinsSpent", CarSelection.CoinsSpent);
            isRevived = true;
            reviveSliderIMG.fillAmount = 1;
            revivedTimes = 1;
            buttonSound1.Play();
            // All three revive paths restore the same state: speed 70, game over cleared, game
            // panel shown, 25 on the timer and its slider, and revivedTimes 1 so that no second
            // offer follows.
            CarControlNew.carSpeed = 70;
            ActivatePlayerCar.isGameOver = false;
            revivePanal.SetActive(false);
            gamePanal.SetActive(true);
            // Gametime, maxValue and value are all set to 25, so the slider reads full at the new
            // limit.
            ActivatePlayerCar.Instance.Gametime = 25;
            ActivatePlayerCar.Instance.timerSlider.maxValue = 25;
            ActivatePlayerCar.Instance.timerSlider.value = 25;
            anim.SetBool("OnResume", true);

        }
        else
        {
            notEnoughCash.SetActive(true);
        }
        buttonSound.Play();
    }

    /// <summary>
    /// Diamond revive costing 2 diamonds, saved under the Diamonds key. Unlike ReviveCoins,
    /// buttonSound plays only when there are too few diamonds.
    /// </summary>
    public void ReviveDiamond()
    {
        if (CarSelection.diamonds >= 2)
        {
            reviveEnterSound.Play();
            CarSelection.diamonds -= 2;
            PlayerPrefs.SetInt("Diamonds", CarSelection.diamonds);
            ActivatePlayerCar.isGameOver = false;
            isRevived = true;
            CarControlNew.carSpeed = 70;
            reviveSliderIMG.fillAmount = 1;
            buttonSound1.Play();
            revivedTimes = 1;
            revivePanal.SetActive(false);
            gamePanal.SetActive(true);
            anim.SetBool("OnResume", true);
            ActivatePlayerCar.Instance.Gametime = 25;
            ActivatePlayerCar.Instance.timerSlider.maxValue = 25;
            ActivatePlayerCar.Instance.timerSlider.value = 25;

        }

        else
        {
            buttonSound.Play();
            notEnoughCash.SetActive(true);
        }
    }

    public void ReviveVideo()
    {
        // Clears the diamond, fuel and starting-booster purchase flags on other classes and marks
        // ClickedOnRevived, then shows the rewarded ad. Nothing here revives the player;
        // ReviveVideoReward sets that state.
        RewardVideomanagerMenu.isBuyDiamonds = false;
        reviveEnterSound.Play();
        StartingManager.BuyStartingBooster = false;
        RewardVideomanagerMenu.isBuyFuel = false;
        ClickedOnRevived = true;
        AdsManager.Instance.ShowRewardedUnityAppLovin();
    }

    /// <summary>
    /// Takes the tapped state; true speeds up the slider drain in Update.
    /// </summary>
    public void isClicked(bool clicked)
    {
        fastEnd = clicked;
    }

    public void ReviveVideoReward()
    {
        // Applies the same revive as ReviveCoins and ReviveDiamond, with no cost check and no
        // sounds.
        ActivatePlayerCar.Instance.timerSlider.value = 25;
        gamePanal.SetActive(true);
        ActivatePlayerCar.Instance.Gametime = 25;
        ActivatePlayerCar.isGameOver = false;
        isRevived = true;
        CarControlNew.carSpeed = 70;
        reviveSliderIMG.fillAmount = 1;
        revivedTimes = 1;
        revivePanal.SetActive(false);
        anim.SetBool("OnResume", true);
        ActivatePlayerCar.Instance.timerSlider.maxValue = 25;
    }
    /// <summary>
    /// Counts the total up on ScoreTXT, then credits the total to cash. counted starts at 1 and
    /// loops while counted &lt;= currentScore, so the last shown value overshoots by up to one step;
    /// for a total of 250 it shows 256, but 250 is credited.
    /// </summary>
    IEnumerator score(int currentScore)
    {
        // With a total of 0 the loop never runs.
        int counted = 1;

        // The step size depends on the whole total, not on counted, so every total in one band
        // steps by the same amount.
        while (counted <= currentScore)
        {
            if (currentScore <= 100)
            {
                counted += 2;
            }
            if (currentScore > 100 && currentScore <= 1000)
            {
                counted += 15;
            }
            if (currentScore > 1000 && currentScore <= 3000)
            {
                counted += 40;
            }
            if (currentScore > 3000 && currentScore <= 5000)
            {
                counted += 55;
            }
            if (currentScore > 5000 && currentScore <= 8000)
            {
                counted += 75;
            }
            if (currentScore > 8000 && currentScore <= 11000)
            {
                counted += 110;
            }
            if (currentScore > 11000 && currentScore <= 15000)
            {
                counted += 150;
            }
            if (currentScore > 15000)
            {
                counted += 300;
            }
            // scoreCounterSound is restarted while the count is still short of the target and
            // stopped on the step that reaches it. Coins, Boosters and jump use the same
            // AudioSource, so one counter finishing can stop the sound until another counter's
            // next step starts it again.
            if (!scoreCounterSound.isPlaying && counted < currentScore)
            {
                scoreCounterSound.Play();
            }
            if (scoreCounterSound.isPlaying && counted >= currentScore)
            {
                scoreCounterSound.Stop();
            }
            // Each step waits at least 0.01 s and advances at most once per frame. The text is
            // written after the wait, so the first shown value is already one step in.
            yield return new WaitForSeconds(.01f);
            ScoreTXT.text = counted.ToString();
        }
        if (scoreCounterSound.isPlaying && counted >= currentScore)
        {
            scoreCounterSound.Stop();
        }
        // creditPending keeps the credit to a single run even if this coroutine is started again.
        if (creditPending)
        {
            creditPending = false;
            // The credit adds the passed total, not the last count shown.
            CarSelection.cash += currentScore;
            PlayerPrefs.SetInt("Cash", CarSelection.cash);
            // ScoreTXT is replaced by the sum of the five point texts as they read at that moment.
            ScoreTXT.text = (Convert.ToInt32(coinTxt.text) + Convert.ToInt32(boosterTxt.text) + Convert.ToInt32(MagnetTxt.text) + Convert.ToInt32(shieldTxt.text) + Convert.ToInt32(jumpTxt.text)).ToString();
        }
    }

    /// <summary>
    /// Counts coinTxt up to currentScore. The loop ends on counted &gt;= currentScore, so the last
    /// shown value can pass the target; 30 coins (600) counted in steps of 15 end at exactly 600,
    /// while 610 would end at 615.
    /// </summary>
    IEnumerator Coins(int currentScore)
    {
        int counted = 0;

        // For example, 600 in steps of 15 takes 40 steps (0 + 15 × 40 = 600). A total of 0 skips
        // the loop and leaves coinTxt as Update set it.
        while (counted < currentScore)
        {
            if (currentScore <= 100)
            {
                counted += 2;
            }
            if (currentScore > 100 && currentScore <= 1000)
            {
                counted += 15;
            }
            if (currentScore > 1000 && currentScore <= 3000)
            {
                counted += 40;
            }
            if (currentScore > 3000 && currentScore <= 5000)
            {
                counted += 55;
            }
            if (currentScore > 5000 && currentScore <= 8000)
            {
                counted += 75;
            }
            if (currentScore > 8000 && currentScore <= 11000)
            {
                counted += 110;
            }
            if (currentScore > 11000 && currentScore <= 15000)
            {
                counted += 150;
            }
            if (currentScore > 15000)
            {
                counted += 300;
            }
            if (!scoreCounterSound.isPlaying && counted < currentScore)
            {
                scoreCounterSound.Play();
            }
            if (scoreCounterSound.isPlaying && counted >= currentScore)
            {
                scoreCounterSound.Stop();
            }
            yield return new WaitForSeconds(.01f);
            coinTxt.text = counted.ToString();
        }
        if (scoreCounterSound.isPlaying && counted >= currentScore)
        {
            scoreCounterSound.Stop();
        }
    }
    /// <summary>
    /// Counts jumpTxt up using the same bands as Coins. It never starts scoreCounterSound; it only
    /// stops it at the end if it is playing.
    /// </summary>
    IEnumerator jump(int currentScore)
    {
        int counted = 0;

        while (counted < currentScore)
        {
            if (currentScore <= 100)
            {
                counted += 2;
            }
            if (currentScore > 100 && currentScore <= 1000)
            {
                counted += 15;
            }
            if (currentScore > 1000 && currentScore <= 3000)
            {
                counted += 40;
            }
            if (currentScore > 3000 && currentScore <= 5000)
            {
                counted += 55;
            }
            if (currentScore > 5000 && currentScore <= 8000)
            {
                counted += 75;
            }
            if (currentScore > 8000 && currentScore <= 11000)
            {
                counted += 110;
            }
            if (currentScore > 11000 && currentScore <= 15000)
            {
                counted += 150;
            }
            if (currentScore > 15000)
            {
                counted += 300;
            }
          
            yield return new WaitForSeconds(.01f);
            jumpTxt.text = counted.ToString();
        }
        if (scoreCounterSound.isPlaying && counted >= currentScore)
        {
            scoreCounterSound.Stop();
        }
    }

    /// <summary>
    /// Same count-up as Coins, applied to boosterTxt, including starting and stopping the shared
    /// scoreCounterSound.
    /// </summary>
    IEnumerator Boosters(int currentScore)
    {
        int counted = 0;

        while (counted < currentScore)
        {
            if (currentScore <= 100)
            {
                counted += 2;
            }
            if (currentScore > 100 && currentScore <= 1000)
            {
                counted += 15;
            }
            if (currentScore > 1000 && currentScore <= 3000)
            {
                counted += 40;
            }
            if (currentScore > 3000 && currentScore <= 5000)
            {
                counted += 55;
            }
            if (currentScore > 5000 && currentScore <= 8000)
            {
                counted += 75;
            }
            if (currentScore > 8000 && currentScore <= 11000)
            {
                counted += 110;
            }
            if (currentScore > 11000 && currentScore <= 15000)
            {
                counted += 150;
            }
            if (currentScore > 15000)
            {
                counted += 300;
            }
            if (!scoreCounterSound.isPlaying && counted < currentScore)
            {
                scoreCounterSound.Play();
            }
            if (scoreCounterSound.isPlaying && counted >= currentScore)
            {
                scoreCounterSound.Stop();
            }
            yield return new WaitForSeconds(.01f);
            boosterTxt.text = counted.ToString();
        }
        if (scoreCounterSound.isPlaying && counted >= currentScore)
        {
            scoreCounterSound.Stop();
        }
    }
    /// <summary>
    /// Same bands as Coins, applied to MagnetTxt, with no sound handling at all.
    /// </summary>
    IEnumerator Magnets(int currentScore)
    {
        int counted = 0;

        while (counted < currentScore)
        {
            if (currentScore <= 100)
            {
                counted += 2;
            }
            if (currentScore > 100 && currentScore <= 1000)
            {
                counted += 15;
            }
            if (currentScore > 1000 && currentScore <= 3000)
            {
                counted += 40;
            }
            if (currentScore > 3000 && currentScore <= 5000)
            {
                counted += 55;
            }
            if (currentScore > 5000 && currentScore <= 8000)
            {
                counted += 75;
            }
            if (currentScore > 8000 && currentScore <= 11000)
            {
                counted += 110;
            }
            if (currentScore > 11000 && currentScore <= 15000)
            {
                counted += 150;
            }
            if (currentScore > 15000)
            {
                counted += 300;
            }
            
            yield return new WaitForSeconds(.01f);
            MagnetTxt.text = counted.ToString();
        }
    }
    /// <summary>
    /// Same as Magnets, applied to shieldTxt.
    /// </summary>
    IEnumerator Shields(int currentScore)
    {
        int counted = 0;

        while (counted < currentScore)
        {
            if (currentScore <= 100)
            {
                counted += 2;
            }
            if (currentScore > 100 && currentScore <= 1000)
            {
                counted += 15;
            }
            if (currentScore > 1000 && currentScore <= 3000)
            {
                counted += 40;
            }
            if (currentScore > 3000 && currentScore <= 5000)
            {
                counted += 55;
            }
            if (currentScore > 5000 && currentScore <= 8000)
            {
                counted += 75;
            }
            if (currentScore > 8000 && currentScore <= 11000)
            {
                counted += 110;
            }
            if (currentScore > 11000 && currentScore <= 15000)
            {
                counted += 150;
            }
            if (currentScore > 15000)
            {
                counted += 300;
            }
           
            yield return new WaitForSeconds(.01f);
            shieldTxt.text = counted.ToString();
        }
    }

    /// <summary>
    /// Does nothing until the game has started, while paused, or while the saved
    /// isGoalTimeCompleted is nonzero. Beyond that, it acts only while ActivatePlayerCar.isGameOver
    /// is set. Because it runs every frame, its one-shot work sits behind flags.
    /// </summary>
    void Update()
    {
        if (StartingManager.isGameStarted)
        {

            if (!GamePlayManager.isPaused
                && PlayerPrefs.GetInt("isGoalTimeCompleted") == 0)
            {
                if (ActivatePlayerCar.isGameOver)
                {
                    if (revivedTimes == 0)
                    {
                        // The drain is per frame, not per second, so the offer's length depends on
                        // frame rate. Starting from 1 at 0.004 it takes about 250 frames; at 0.101
                        // it empties on the tenth frame, since 1 − 9 × 0.101 leaves 0.091 after
                        // nine.
                        if (reviveSliderIMG.fillAmount > 0)
                        {
                            // reviveSoundStarted keeps the offer sound from replaying each frame once it
                            // has started.
                            if (!reviveSound.isPlaying && !reviveSoundStarted)
                            {
                                reviveSoundStarted = true;
                                reviveSound.Play();
                            }

                            if (fastEnd)
                            {
                                reviveSliderIMG.fillAmount -= 0.101f;
                            }

                            else
                            {
                                reviveSliderIMG.fillAmount -= 0.004f;

                            }

                        }
                        // Checked after the drain in the same frame, so the fail screen appears on
                        // the frame the slider reaches 0.
                        if (reviveSliderIMG.fillAmount <= 0)
                        {
                            gameFail.SetActive(true);
                            isRevived = false;
                            revivePanal.SetActive(false);

                            // tallyPending runs the tally, the credit and the fail ad only once per
                            // scene, because Update keeps reaching this branch every frame after a
                            // game over.
                            if (tallyPending)
                            {
                                tallyPending = false;
                                gameOverSound.Play();
                                // coinsMeasure must hold a plain integer for int.Parse, both here
                                // and in the coin value below.
                                textsArray[0].text = int.Parse(coinsMeasure.text).ToString();
                                textsArray[1].text = ActivatePlayerCar.currentlevelboostersCount.ToString();
                                textsArray[2].text = ActivatePlayerCar.magnetCount.ToString();
                                textsArray[3].text = ActivatePlayerCar.shieldCount.ToString();
                                textsArray[4].text = ActivatePlayerCar.jumpsCounter.ToString();


                                // Point values: each booster, magnet, shield and jump is worth 100
                                // and each coin 20, so 3 boosters and 30 coins show 300 and 600.
                                boosterTxt.text = (ActivatePlayerCar.currentlevelboostersCount * 100).ToString();
                                MagnetTxt.text = (ActivatePlayerCar.magnetCount * 100).ToString();
                                shieldTxt.text = (ActivatePlayerCar.shieldCount * 100).ToString();
                                jumpTxt.text = (ActivatePlayerCar.jumpsCounter * 100).ToString();
                                coinTxt.text = (int.Parse(coinsMeasure.text) * 20).ToString();

                                // All six coroutines start in the same frame and run side by side.
                                // The score coroutine receives the sum of the five point values,
                                // read back from the texts just written.
                                StartCoroutine(Shields(Convert.ToInt32(shieldTxt.text)));
                                StartCoroutine(Magnets(Convert.ToInt32(MagnetTxt.text)));
                                StartCoroutine(Coins(Convert.ToInt32(coinTxt.text)));
                                StartCoroutine(Boosters(Convert.ToInt32(boosterTxt.text)));
                                StartCoroutine(jump(Convert.ToInt32(jumpTxt.text)));
                                StartCoroutine(score(Convert.ToInt32(coinTxt.text) + Convert.ToInt32(boosterTxt.text) + Convert.ToInt32(MagnetTxt.text) + Convert.ToInt32(shieldTxt.text) + Convert.ToInt32(jumpTxt.text)));
                                AdsManager.Instance.HideBanner_native();
                                AdsManager.Instance.HideBanner();
                                // The fail ad is requested only on this no-revive path, and only
                                // when the saved StaticLevels value is at least 3.
                                if (PlayerPrefs.GetInt("StaticLevels") >= 3)
                                {
                               
                                    AdsManager.Instance.FailAd_Heyzapp_Admob_Unity_Applovin_Startapp();
                                }
                            }

                        }

                        // Set on every frame of a first game over, both while the offer drains and
                        // after it has ended.
                        anim.SetBool("OnPause", true);
                    }
                    else if (revivedTimes == 1)
                    {
                        // A game over after a revive skips the offer and the slider and goes
                        // straight to the fail screen, with the same tally but no fail ad.
                        gameFail.SetActive(true);
                        isRevived = false;
                        revivePanal.SetActive(false);

                        if (tallyPending)
                        {
                            tallyPending = false;
                            gameOverSound.Play();
                            textsArray[0].text = int.Parse(coinsMeasure.text).ToString();
                            textsArray[1].text = ActivatePlayerCar.currentlevelboostersCount.ToString();
                            textsArray[2].text = ActivatePlayerCar.magnetCount.ToString();
                            textsArray[3].text = ActivatePlayerCar.shieldCount.ToString();
                            textsArray[4].text = ActivatePlayerCar.jumpsCounter.ToString();


                            boosterTxt.text = (ActivatePlayerCar.currentlevelboostersCount * 100).ToString();
                            MagnetTxt.text = (ActivatePlayerCar.magnetCount * 100).ToString();
                            shieldTxt.text = (ActivatePlayerCar.shieldCount * 100).ToString();
                            jumpTxt.text = (ActivatePlayerCar.jumpsCounter * 100).ToString();
                            coinTxt.text = (int.Parse(coinsMeasure.text) * 20).ToString();

                            StartCoroutine(Shields(Convert.ToInt32(shieldTxt.text)));
                            StartCoroutine(Magnets(Convert.ToInt32(MagnetTxt.text)));
                            StartCoroutine(Coins(Convert.ToInt32(coinTxt.text)));
                            StartCoroutine(Boosters(Convert.ToInt32(boosterTxt.text)));
                            StartCoroutine(jump(Convert.ToInt32(jumpTxt.text)));
                            StartCoroutine(score(Convert.ToInt32(coinTxt.text) + Convert.ToInt32(boosterTxt.text) + Convert.ToInt32(MagnetTxt.text) + Convert.ToInt32(shieldTxt.text) + Convert.ToInt32(jumpTxt.text)));
                            AdsManager.Instance.HideBanner_native();
                            AdsManager.Instance.HideBanner();

                        }
                    }
                }

            }
        }

    }
}
