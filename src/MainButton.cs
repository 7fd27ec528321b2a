/*
 * Main menu controller: on each load it resets the run's score and stage, counts returns from
 * play, and links the menu buttons to mode choice, scene loads and sound settings. Each mode
 * button stores 1, 2 or 3 in PublicData.PlayModel before loading scene 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainButton : MonoBehaviour {

	public Image moreGameCountImage;
	public Sprite [] sprite;

	/// <summary>
	/// Static, so the count lasts across scene loads for the life of the app; ShowMoreIndex counts
	/// it down.
	/// </summary>
	public static int moreIndex=3;

	// Use this for initialization
	void Start ()
    {
        Time.timeScale = 1;

        PlayerPrefs.SetInt("Score", 0);

        PlayerPrefs.SetInt("Stage", 0);

     

        // isInPlay starts true and is cleared here, so PlayCount grows only on the first menu
        // visit of each app run; the rate dialog opens when that count reaches 2.
        if (PublicData.isInPlay)
        {
            PublicData.isInPlay = false;
            PlayerPrefs.SetInt("PlayCount", PlayerPrefs.GetInt("PlayCount") + 1);

            if (PlayerPrefs.GetInt("PlayCount") == 2)
            {
                SystemPorting.openRateDialog();
               
            }
    
        }

         ShowMoreIndex(0);
        
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SystemPorting.openExitDialog();
            
          
        }



    }

    public void TimeAttack()
    {
        SoundManager.go.PlaySound(0);
        PublicData.PlayModel = 1;
        Application.LoadLevel(1);
    }

    public void SuddenDeath()
    {
        SoundManager.go.PlaySound(0);
        PublicData.PlayModel = 2;
        Application.LoadLevel(1);
    }

    public void Chanllenge()
    {
        SoundManager.go.PlaySound(0);
        PublicData.PlayModel = 3;
        Application.LoadLevel(1);
     
    }

    public void MoreGame()
    {
        SoundManager.go.PlaySound(0); 
        ShowMoreIndex(1);
        SystemPorting.openMore();
    }

    public void Share()
    {
        SoundManager.go.PlaySound(0);
       
            SystemPorting.openShare();
        

    }





    public void Rank()
    {
        SoundManager.go.PlaySound(0);
       
            Application.LoadLevel(4);
        

    }

    public void SoundOn()
    {
        SoundManager.go.PlaySound(0);
        // Sound and Music store 0 for on and 1 for off.
        PlayerPrefs.SetInt("Sound", 0);
    
    } public void SoundOff()
    {
        SoundManager.go.PlaySound(0);
        PlayerPrefs.SetInt("Sound", 1);

    }

    public void MusicOn()
    {
        SoundManager.go.PlaySound(0);
        PlayerPrefs.SetInt("Music", 0);
    
    }

    public void MusicOff()
    {
        SoundManager.go.PlaySound(0);
        PlayerPrefs.SetInt("Music", 1);

    }


    /// <summary>
    /// While moreIndex is above 1 it takes x off and shows sprite[moreIndex-1]. From 3, Start shows
    /// sprite[2], two clicks show sprite[1] and then sprite[0], and the third click finds 1 and
    /// hides the image.
    /// </summary>
    private void ShowMoreIndex(int x)  {

        if (moreIndex > 1)
        {

            moreIndex -= x;
            moreGameCountImage.sprite = sprite[moreIndex-1];
        }
       
          
        else
        {
            moreGameCountImage.gameObject.SetActive(false);
        }
    }


	
	
	

}
