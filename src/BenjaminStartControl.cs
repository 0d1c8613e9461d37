/*
 * Starts a level's boss encounter when the player walks into this trigger. Awake caches the scene
 * managers and picks the boss holder for the current level, then OnTriggerEnter runs
 * StartBossFight once, which freezes the player, places the boss and plays its entrance. Timed
 * Invoke calls chain playBossStartPanel, startBossDialog and onDialogEndFightStart, with the
 * dialog system calling back into the last one, and ResumeGame finally restores control. Boss time
 * trial mode skips the dialog and shortens the first wait, and the FakeBossFight phase ends in a
 * stage clear instead of a fight.
 */
using UnityEngine;

public class BenjaminStartControl : MonoBehaviour {

    /// <summary>
    /// Root object of the current level's boss; stays null when currentLevel is outside 1 to 4.
    /// </summary>
    private Transform bossHolder;

    private GameSceneController gameControl;

    /// <summary>
    /// Set on the first accepted start so re-entering the trigger can't restart the sequence.
    /// </summary>
    private bool triggered;

    private PlayerControl playerControl;

    private GameObject dialog;

    private gameDialogController dialogsControl;

    public void Awake() {

        gameControl = GameObject.Find("GameSceneManager").GetComponent<GameSceneController>();

        playerControl = GameObject.FindWithTag("Player").GetComponent<PlayerControl>();

        dialogsControl = GameObject.Find("DialogManager").GetComponent<gameDialogController>();

        dialog = GameObject.Find("Dialog GUI");
        // boss holders.
        if(gameControl.currentLevel == 1) {
            bossHolder = GameObject.Find("BenjaminHolder").transform;
        } else if(gameControl.currentLevel == 2) {
            bossHolder = GameObject.Find("PistolDaimyo Holder").transform;
        } else if(gameControl.currentLevel == 3) {
            bossHolder = GameObject.Find("BinjaMachine Holder").transform;
        } else if(gameControl.currentLevel == 4) {
            bossHolder = GameObject.Find("ZuluGroundHolder").transform;
        }

        // PlayerPrefs.GetInt returns 0 for a missing key, so the boss stays hidden until the fight
        // unless either the tutorial or the boss time trial flag is exactly 1.
        if(PlayerPrefs.GetInt("TutorialEnabled") != 1 && PlayerPrefs.GetInt("BossTimeTrialModeEnabled") != 1)
        bossHolder.gameObject.SetActive(false);

    }

    public void OnTriggerEnter(Collider other) {
        if(other.gameObject.CompareTag("Player")) {
            StartBossFight();
        }
    }

    public void StartBossFight() {
        // Entering the trigger does nothing outside the two boss phases.
        if(gameControl.currentPhase == "BossFight" || gameControl.currentPhase == "FakeBossFight")   {
            if(!triggered) {
                gameControl.currentResumePhase = "BossFight" ;
                triggered = true;
                gameControl.setBinjasActive(false);
                bossHolder.gameObject.SetActive(true);
                Vector3 bossPosition = bossHolder.transform.position;
                // Puts the boss 20 units to the right of this trigger, keeping its y and z; a
                // trigger at x = 100 places it at x = 120.
                bossPosition.x = transform.position.x + 20;
                bossHolder.transform.position = bossPosition;

                // Player and input stay locked until ResumeGame runs at the end of the chain.
                playerControl.StopPlayer(true);
                gameControl.InputsEnabled(false);

                gameControl.KillEnemies();
                if(gameControl.currentPhase == "BossFight") {
                    if(gameControl.currentLevel == 1) {
                        bossHolder.GetComponent<BenjaminControl>().play = true;
                    } else if (gameControl.currentLevel == 2) {
                        bossHolder.GetComponent<PistolDaimyoController>().enter();
                    } else if (gameControl.currentLevel == 3) {
                        bossHolder.GetComponent<BinjaMachineControl>().EnterOnScreen();
                    } else if(gameControl.currentLevel == 4){
                        bossHolder.GetComponent<ZuluGroundControl>().EnterOnScreen();
                    }
                    // Invoke looks methods up by name, so renaming playBossStartPanel breaks this
                    // call; the 3 second wait lets the entrance play and drops to 0 in time trial
                    // mode.
                    Invoke ("playBossStartPanel",
                        gameControl.bossTimeTrialMode
                            ? 0
                            : 3f);
                } else {
                    // The fake fight has no boss entrance, so the panel shows at once.
                    playBossStartPanel();
                }

            }

        }
    }

    public void playBossStartPanel() {
        Transform panel = (Transform)Instantiate(gameControl.bossStartPanel);
        panel.parent = GameObject.Find("CenterAnchor").transform;

        if(gameControl.currentLevel == 1){
            // The panel text is three localized parts joined by '|': the title, then this level's
            // boss name and subtitle.
            panel.GetComponent<TransitionScreenControl>().SetText(Localization.Localize("title_text_bossfight")+"|"+Localization.Localize("title_text_bossname_1") + "|" + Localization.Localize("title_text_boss_subtitle_1"));
        }else if(gameControl.currentLevel == 2){
            panel.GetComponent<TransitionScreenControl>().SetText(Localization.Localize("title_text_bossfight")+"|"+Localization.Localize("title_text_bossname_2") + "|" + Localization.Localize("title_text_boss_subtitle_2"));
        }else if(gameControl.currentLevel == 3){
            panel.GetComponent<TransitionScreenControl>().SetText(Localization.Localize("title_text_bossfight")+"|"+Localization.Localize("title_text_bossname_3") + "|" + Localization.Localize("title_text_boss_subtitle_3"));
        }else if(gameControl.currentLevel == 4){
            panel.GetComponent<TransitionScreenControl>().SetText(Localization.Localize("title_text_bossfight")+"|"+Localization.Localize("title_text_bossname_zulu") + "|" + Localization.Localize("title_text_boss_subtitle_zulu"));
        }

        panel.GetComponent<TransitionScreenControl>().PlayAnimation();
        // Set after parenting, so zero means the CenterAnchor's own position rather than the world
        // origin.
        panel.localPosition = new Vector3(0, 0, 0);

        // After the 4 second panel, time trial goes straight to the fight; otherwise the pre-fight
        // dialog plays first.
        if(gameControl.bossTimeTrialMode)
        Invoke("onDialogEndFightStart", 4);
        else
        Invoke("startBossDialog", 4);

    }

    public void startBossDialog() {
        dialog.SetActive(true);

        if(gameControl.currentPhase == "BossFight") {

            string dialogId = string.Empty;
            PlayableCharacter playerCharacter = gameControl.currentCharacter;
            if(playerCharacter == PlayableCharacter.Bravoman) {
                // Sequence ids combine level and character, e.g. level 2 as Bravoman gives
                // "Lv2BossFight_Bravoman"; each sequence ends by calling onDialogEndFightStart.
                dialogId = "Lv" + gameControl.currentLevel + "BossFight_Bravoman";
                dialogsControl.playSequence(dialogId, onDialogEndFightStart);
            } else if(playerCharacter == PlayableCharacter.BravoWoman) {
                dialogId = "Lv" + gameControl.currentLevel + "BossFight_Bravowoman";
                dialogsControl.playSequence(dialogId, onDialogEndFightStart);
            } else if(playerCharacter == PlayableCharacter.Braveman) {
                dialogId = "Lv" + gameControl.currentLevel + "BossFight_Braveman";
                dialogsControl.playSequence(dialogId, onDialogEndFightStart);
            } else if(playerCharacter == PlayableCharacter.WayaHime) {
                dialogId = "Lv" + gameControl.currentLevel + "BossFight_WayaHime";
                dialogsControl.playSequence(dialogId, onDialogEndFightStart);
            } else if(playerCharacter == PlayableCharacter.Alpha) {
                dialogId = "Lv" + gameControl.currentLevel + "BossFight_Alphaman";
                print(dialogId);
                dialogsControl.playSequence(dialogId, onDialogEndFightStart);
            }
            else if(playerCharacter == PlayableCharacter.AntiBravoman) {
                dialogId = "Lv" + gameControl.currentLevel + "BossFight_AntiBravoman";
                print(dialogId);
                dialogsControl.playSequence(dialogId, onDialogEndFightStart);
            }
            else if(playerCharacter == PlayableCharacter.BravoMaster) {
                dialogId = "Lv" + gameControl.currentLevel + "BossFight_Bravomaster";
                print(dialogId);
                dialogsControl.playSequence(dialogId, onDialogEndFightStart);
            }
        }else if(gameControl.currentPhase == "FakeBossFight") {
            // The fake fight always plays the same tutorial sequence and ends the stage instead of
            // starting a fight.
            dialogsControl.playSequence("Lv1TutorialBossFight_Bravoman", onDialogEndStageClear);
        }

    }

    public void onDialogEndStageClear() {
        StartCoroutine(gameControl.stageClearPart1());
    }

    public void onDialogEndFightStart() {
        // Hands control to the boss: level 1 calls startStep(2), levels 2 to 4 start their
        // behaviours, and any other level runs the stage clear.
        if(gameControl.currentLevel == 1) {
            bossHolder.GetComponent<BenjaminControl>().startStep(2);
        } else if (gameControl.currentLevel == 2) {
            bossHolder.GetComponent<PistolDaimyoController>().startBehaviors();
        } else if (gameControl.currentLevel == 3) {
            bossHolder.GetComponent<BinjaMachineControl>().startBehaviors();
            // Level 3 waits 5 seconds before giving control back, which is why the check below
            // skips it.
            Invoke("ResumeGame", 5);
        } else if(gameControl.currentLevel == 4){
            bossHolder.GetComponent<ZuluGroundControl>().startBehaviors();
        } else {
            StartCoroutine(gameControl.stageClearPart1());
        }

        if(gameControl.currentLevel != 3)
        ResumeGame();

    }

    public void ResumeGame() {
        dialog.SetActive(false);
        playerControl.StopPlayer(false);
        gameControl.InputsEnabled(true);
        // Marks when play resumed as the start time of the boss battle.
        gameControl.bossBattleStartTime = Time.time;
    }
}
