/*
 * Runs once when the stage-end screen appears. It works out accuracy and the gold earned for the
 * current mode, adds the gold, and puts the score into that mode's six-entry high-score table. It
 * then draws the score, the goal or best score, and the gold as digit sprites, and shows a rate
 * dialog or a full-screen ad. The animations run on unscaled time, so they play even when the game
 * is paused. Menu, ReStart and Next set time back to normal before loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PassButton : MonoBehaviour {

	public Image [] scoreImage;
	public Sprite [] scoreSprite;

	public Image [] nextGoalImage;
	public Sprite [] nextGoalSprite;

	public Image [] stageImage;
	public Sprite [] stageSprite;

	public Image [] goldImage;
	public Sprite [] goldSprite;

	public Score scoreGo;

	public GameObject passBg;
	public GameObject passText;

	public Sprite highScoreText;
	public Image fgText;

    /// <summary>
    /// Accuracy as a whole percent, saved in the FG entries next to the score.
    /// </summary>
    int fg;
    int passCount;
    int goldAdded;



	void Start () {
        SoundManager.go.PlaySound(6);
        // Accuracy is hits over shots times 100, truncated, so 7 of 9 gives 77. With no shots it
        // is 0, which avoids dividing by zero.
        if (Congratulate.shotCount == 0)
            fg = 0;
        else
            fg = (int)((Congratulate.scoreCount) * 100 /(Congratulate.shotCount*1f));
      

        // Gold by mode: challenge gets a tenth of the score, time attack gets the score scaled by
        // accuracy (150 at 80% gives 120), and sudden death gets half. Any other mode adds 0.
        if (PublicData.PlayModel == 3)
        {
            goldAdded = scoreGo.scoreValue / 10;
        }
        else if (PublicData.PlayModel == 1)
        {
            goldAdded = (int)(scoreGo.scoreValue * (((float)fg / 100)));
        }
        else if(PublicData.PlayModel==2)
        {
            goldAdded = scoreGo.scoreValue/2;
        }

        PublicData.AddGold(goldAdded);
       

        // Grows the background to full size, shrinks it slightly, then pops the title in from
        // double size. SetUpdate(true) keeps every step running when timeScale is 0.
        passBg.transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.Linear).SetUpdate(true).OnComplete(()=>{
        
            passBg.transform.DOScale(Vector3.one*0.95f, 0.3f).SetEase(Ease.Linear).SetUpdate(true).OnComplete(()=>{
                passText.transform.localScale = Vector3.one*2;
                passText.SetActive(true);
                passText.transform.DOScale( Vector3.one, 0.5f).SetUpdate(true).SetEase(Ease.InCubic);
            
            }
                
                );
        }
            );
       
		// SaveData runs before ShowScore because in sudden death ShowScore shows Death0, which
		// then already includes this run if it set a new best.
		SaveData ();

		ShowScore ();

        ShowGold();

		if(PublicData.PlayModel==3)
		{
			ShowStage ();
		}



		// Saves this run's score, then counts finished stages; the third and the tenth open the
		// rate dialog instead of the ad.
		PlayerPrefs.SetInt ("Score", scoreGo.scoreValue);
		PlayerPrefs.SetInt ("PassCount", PlayerPrefs.GetInt ("PassCount") + 1);
        passCount = PlayerPrefs.GetInt("PassCount");

        if (passCount == 3 || passCount == 10)
        {

            SystemPorting.openRateDialog();
            

        }
        else
        {
            SystemPorting.openFullScreenAd();
        }
        // Reports Stage + 1, because the menu starts Stage at 0.
        SystemPorting.winStage(PlayerPrefs.GetInt("Stage")+1);
		

	}

	/// <summary>
	/// Draws the two digits of Stage + 1, so Stage 11 draws 1 and 2.
	/// </summary>
	private void ShowStage()
	{
		stageImage [0].sprite = stageSprite [(PlayerPrefs.GetInt ("Stage")+1) / 10];
		stageImage [1].sprite = stageSprite [(PlayerPrefs.GetInt ("Stage")+1) % 10];
	}


	/// <summary>
	/// Draws the score with three digit images and hides the hundreds image below 100, so 57 draws
	/// 5 and 7.
	/// </summary>
	private void ShowScore()
	{

		if (scoreGo.scoreValue >= 100) {
			scoreImage [0].sprite = scoreSprite [scoreGo.scoreValue / 100];
		
		} else {
			scoreImage [0].gameObject.SetActive (false);
		}
		scoreImage [1].sprite = scoreSprite [scoreGo.scoreValue % 100/10];
		scoreImage [2].sprite = scoreSprite [scoreGo.scoreValue % 10];

		if (PublicData.PlayModel == 3) 
		{
			int sc;

			// The challenge goal is looked up by Stage + 2, so Stage 0 gets 50 and Stage 6 gets
			// 280.
			switch (PlayerPrefs.GetInt ("Stage") + 2) {
			case 1:
				sc = 20;
				break;
			case 2:
				sc = 50;
				break;
			case 3:
				sc = 90;
				break;
			case 4:
				sc = 140;
				break;
			case 5:
				sc = 180;
				break;
			case 6:
				sc = 220;
				break;
			case 7:
				sc = 250;
				break;
			case 8:
      			sc = 280;
				break;
		
			default:
				// Beyond the table the goal is the next stage's (Stage + 1) target: it rises 50 per
				// stage, with an extra bonus on every third stage. Example: Stage 9 gives stage 11's
				// 280 + 3*50 + 50*1 = 480.
				if ((PlayerPrefs.GetInt ("Stage") + 2 - 8) % 3 == 0) {
					sc = 280 + (PlayerPrefs.GetInt ("Stage") - 6) * 50 + 50 * (((PlayerPrefs.GetInt ("Stage") + 2 - 8) % 8) / 3);
				} else {
					sc = 280 + (PlayerPrefs.GetInt ("Stage") - 6) * 50;
					
				}


				break;

			}

			// Capped at 999 so the goal fits in the three digit images.
			if (sc > 999) {
				sc = 999;
			}

			if (sc >= 100) {
				nextGoalImage [0].sprite = nextGoalSprite [sc / 100];
			} else {
				nextGoalImage [0].gameObject.SetActive (false);
			}
			nextGoalImage [1].sprite = nextGoalSprite [sc % 100 / 10];
			nextGoalImage [2].sprite = nextGoalSprite [sc % 10];
		} 


		else if (PublicData.PlayModel == 1) 
		{
		
			// In timed mode the second row shows accuracy, with the third digit only at 100%.
			if (fg >= 100) {
				nextGoalImage [0].sprite = nextGoalSprite [fg / 100];
			} else {
				nextGoalImage [0].gameObject.SetActive (false);
			}
			nextGoalImage [1].sprite = nextGoalSprite [fg % 100 / 10];
			nextGoalImage [2].sprite = nextGoalSprite [fg % 10];
		}

		else if (PublicData.PlayModel == 2)
		{
			// In sudden death the second row gets the high-score label sprite and shows the best
			// score, Death0.
			fgText.sprite = highScoreText;
			fgText.SetNativeSize();
			int sc=PlayerPrefs.GetInt("Death0");
			if(sc>=100){
				nextGoalImage [0].sprite = nextGoalSprite [sc / 100];
			}
			else {
				nextGoalImage [0].gameObject.SetActive (false);
			}

			nextGoalImage [1].sprite = nextGoalSprite [sc % 100 / 10];
			nextGoalImage [2].sprite = nextGoalSprite [sc % 10];
		}
	}

    /// <summary>
    /// Uses the same three-digit layout as the score, for the gold just added.
    /// </summary>
    void ShowGold()
    {
        if (goldAdded >= 100)
        {
            goldImage[0].sprite = goldSprite[goldAdded / 100];
        }
        else
        {
            goldImage[0].gameObject.SetActive(false);
        }

        goldImage[1].sprite = goldSprite[goldAdded % 100 / 10];
        goldImage[2].sprite = goldSprite[goldAdded % 10];

    }

	/// <summary>
	/// timeScale is global and lasts across scene loads, so it is set back to 1 before leaving.
	/// </summary>
	public void Menu()
    {
       
		SoundManager.go.PlaySound (0);
		Time.timeScale = 1;

		Application.LoadLevel (0);

        
    }

	public void ReStart()
	{

		SoundManager.go.PlaySound (0);
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);	
		
	}

	/// <summary>
	/// Moves the saved stage on by one, then replays the same scene as the next stage; a score of
	/// 999 or more goes back to the menu instead.
	/// </summary>
	public void Next()
	{
		SoundManager.go.PlaySound (0);
		Time.timeScale = 1;
		PlayerPrefs.SetInt ("Stage", PlayerPrefs.GetInt ("Stage") + 1);
        if (scoreGo.scoreValue >= 999)
        {
            Application.LoadLevel(0);
        }
        else
        {
            Application.LoadLevel(Application.loadedLevel);
        }
	}
		
	/// <summary>
	/// Each mode keeps six scores, best first, under Attack0-5, Death0-5 or Challenge0-5, each with
	/// a matching FG accuracy key. The score goes in at the first entry it strictly beats; entries
	/// below it move down one place and the last one drops off. For example, a table of
	/// 90,70,40,0,0,0 and a score of 60 gives 90,70,60,40,0,0. A score equal to an entry goes below
	/// it, and a score of 0 never enters a table of non-negative scores.
	/// </summary>
	private void SaveData()
	{
		switch (PublicData.PlayModel) {
		case 1:
            int[] timeAttack = { PlayerPrefs.GetInt("Attack0"), PlayerPrefs.GetInt("Attack1"), PlayerPrefs.GetInt("Attack2"), PlayerPrefs.GetInt("Attack3"), PlayerPrefs.GetInt("Attack4"), PlayerPrefs.GetInt("Attack5") };

			for(int i=0;i<timeAttack.Length;i++)
			{
				if(scoreGo.scoreValue>timeAttack[i])
				{
                    // Walks from the bottom up so each entry is copied before it is overwritten.
                    for (int j = timeAttack.Length - 1; j >= i; j--)
                    {
                        if (j != i)
                        {
                            PlayerPrefs.SetInt("Attack" + j, PlayerPrefs.GetInt("Attack" + (j-1)));
                            PlayerPrefs.SetInt("AttackFG" + j, PlayerPrefs.GetInt("AttackFG" + (j-1)));
                            

                        }
                        else
                        {
                            PlayerPrefs.SetInt("Attack" + j, scoreGo.scoreValue);
                            PlayerPrefs.SetInt("AttackFG" + j, fg);
                        }
                    }

					// Stops after one insertion so the score is not written again further down.
					break;
				}
			}
			break;

		case 2:
            int[] suddenDeath = { PlayerPrefs.GetInt("Death0"), PlayerPrefs.GetInt("Death1"), PlayerPrefs.GetInt("Death2"), PlayerPrefs.GetInt("Death3"), PlayerPrefs.GetInt("Death4"), PlayerPrefs.GetInt("Death5") };

			for(int i=0;i<suddenDeath.Length;i++)
			{
				if(scoreGo.scoreValue>suddenDeath[i])
				{
                    for (int j = suddenDeath.Length - 1; j >= i; j--)
                    {
                        if (j != i)
                        {
                            PlayerPrefs.SetInt("Death" + j, PlayerPrefs.GetInt("Death" + (j-1)));
                            PlayerPrefs.SetInt("DeathFG" + j, PlayerPrefs.GetInt("DeathFG" + (j-1)));
                        }
                        else
                        {
                            PlayerPrefs.SetInt("Death" + j, scoreGo.scoreValue);
                            PlayerPrefs.SetInt("DeathFG" + j,fg);
                           
                        }
                    }
					break;
				}
			}
			break;

            case 3:
                int[] challenge = { PlayerPrefs.GetInt("Challenge0"), PlayerPrefs.GetInt("Challenge1"), PlayerPrefs.GetInt("Challenge2"), PlayerPrefs.GetInt("Challenge3"), PlayerPrefs.GetInt("Challenge4"), PlayerPrefs.GetInt("Challenge5") };

                for (int i = 0; i < challenge.Length; i++)
                {
                    if (scoreGo.scoreValue > challenge[i])
                    {
                        for (int j = challenge.Length - 1; j >= i; j--)
                        {
                            if (j != i)
                            {
                                PlayerPrefs.SetInt("Challenge" + j, PlayerPrefs.GetInt("Challenge" + (j - 1)));
                                PlayerPrefs.SetInt("ChallengeFG" + j, PlayerPrefs.GetInt("ChallengeFG" + (j - 1)));
                            }
                            else
                            {
                                PlayerPrefs.SetInt("Challenge" + j, scoreGo.scoreValue);
                                PlayerPrefs.SetInt("ChallengeFG" + j, fg);

                            }
                        }
                        break;
                    }
                }
                break;
            default:
                       break;
		}

	}

}
