/*
 * Runs the mission rules. It reads the chosen level from PlayerPrefs "currentLevel", and
 * StartLevel enables that level's checkpoint group and radar target. Each frame it then tests the
 * level's goal and the failure conditions. Checkpoint triggers feed it through UpCountCheckPoint,
 * the plane reports wall hits through SetCollisionWall, and Gas reports when its time runs out.
 * The first completion or failure, latched by show, starts an interstitial ad, and finishing the
 * highest unlocked level raises "level" by one. Level 0 is an endless mode with no goal.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GameController : MonoBehaviour
{
    [SerializeField]
    private GameObject dialog;
    [SerializeField]
    private GameObject dialogFailed;
    [SerializeField]
    private Transform Plane;
    [SerializeField]
    private Gas gas;
    [SerializeField]
    private GameObject[] checkpointLevel;
    [SerializeField]
    private GameObject direction;
    [SerializeField]
    private GameObject directionArrow;
    [SerializeField]
    private Scrollbar thottle;   
    [SerializeField]
    private GameObject EndMission4;
    [SerializeField]
    private GameObject EndMission5;
    [SerializeField]
    private GameObject EndMission6;
    [SerializeField]
    private GameObject EndMission7;
    [SerializeField]
    private GameObject EndMission9;
    [SerializeField]
    private GameObject PartiCalFire;
    /// <summary>
    /// Three checkpoints that Mission10 shows one at a time as countCheckPoint goes 0, 1, 2.
    /// </summary>
    [SerializeField]
    private GameObject[] checkpointM10;
    [SerializeField]
    private ChartboostExample mChartboostExample;

    /// <summary>
    /// Incremented by EventCheckPoint triggers; each mission compares it for equality with its
    /// required total.
    /// </summary>
    private int countCheckPoint;
    private int currentLevel;
    private bool keyCompleted;
    private bool keyFailed;
    private bool keyMisson4;
    private bool collisionWall;
    /// <summary>
    /// Latched by the first completion or failure, so after either one the other path no longer
    /// starts the ad or unlocks a level.
    /// </summary>
    private bool show;
    /// <summary>
    /// Stays true once Mission7 sees a height of 500, so the plane can later land lower and still
    /// complete.
    /// </summary>
    private bool keyMission7 = false;
    /// <summary>
    /// Armed by Mission8 at a height of 150 and never cleared.
    /// </summary>
    private bool keyMission8 = false;
    void Start()
    {
        // A missing key reads as 0, which selects endless mode and skips StartLevel.
        currentLevel = PlayerPrefs.GetInt("currentLevel");
        keyCompleted = false;
        keyFailed = false;
        if (currentLevel != 0)
        {
            StartLevel();
        }
        countCheckPoint = 0;
    }

    void Update()
    {
        // If a mission completes and fails in the same frame, MissionFailed runs first and sets
        // show, so the completion block below is skipped and no level is unlocked.
        Level();
        MissionFailed();

        if (keyCompleted && !show)
        {
            show = true;
            StartCoroutine(ShowInter());
            // Unlocks the next level only when playing the highest one reached. For example, with
            // level 3 and currentLevel 3, level becomes 4; replaying level 2 changes nothing.
            if (PlayerPrefs.GetInt("currentLevel") == PlayerPrefs.GetInt("level"))
            {
                PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level") + 1);
            }
        }

    }

    /// <summary>
    /// Caches the ad, waits half a second for it, then shows it.
    /// </summary>
    IEnumerator ShowInter()
    {
        mChartboostExample.CacheInter();
        yield return new WaitForSeconds(0.5f);
        mChartboostExample.ShowInter();
    }

    public void SetCollisionWall(bool key)
    {
        collisionWall = key;
    }

    /// <summary>
    /// Endless mode only hides the direction arrow and has no end condition.
    /// </summary>
    private void EndlessMode()
    {
        if (directionArrow.activeSelf)
        {
            directionArrow.SetActive(false);
        }
    }

    public void Level()
    {
        // Values outside 0..10 do nothing each frame.
        switch (currentLevel)
        {
            case 0:
                EndlessMode();
                break;

            case 1:
                Mission1();
                break;

            case 2:
                Mission2();
                break;

            case 3:
                Mission3();
                break;

            case 4:
                Mission4();
                break;

            case 5:
                Mission5();
                break;
            case 6:
                Mission6();
                break;
            case 7:
                Mission7();
                break;
            case 8:
                Mission8();
                break;
            case 9:
                Mission9();
                break;
            case 10:
                Mission10();
                break;
            default:
                break;
        }
    }

    public void Mission1()
    {
        // Mission 1 completes on reaching a height of 500.
        if (Plane.position.y >= 500 && !keyCompleted)
        {
            dialog.SetActive(true);
            keyCompleted = true;
        }
    }

    public void Mission2()
    {
        // Mission 2 needs exactly three counted checkpoints.
        if (countCheckPoint == 3 && !keyCompleted)
        {
            dialog.SetActive(true);
            keyCompleted = true;
        }
    }

    public void Mission3()
    {
        if (countCheckPoint == 4 && !keyCompleted)
        {
            dialog.SetActive(true);
            keyCompleted = true;
        }
    }

    public void Mission4()
    {
        bool eventKey = EndMission4.GetComponent<EndCheckEvent>().GetKeyMisson();
        float throttleValue = thottle.value;
        
        // Completes when the plane is inside the end zone with the throttle slider at exactly
        // zero.
        if (eventKey && throttleValue == 0 && !keyCompleted)
        {
            //dialogue appear
            dialog.SetActive(true);
            keyCompleted = true;
        }
    }

    public void Mission5()
    {
        bool eventKey = EndMission5.GetComponent<EndCheckEvent>().GetKeyMisson();
        float throttleValue = thottle.value;
        // Mission 5 combines five checkpoints with a stop inside its end zone.
        if (countCheckPoint == 5 && eventKey && throttleValue == 0 && !keyCompleted)
        {
            dialog.SetActive(true);
            keyCompleted = true;
        }
    }

    public void Mission6()
    {
        bool eventKey = EndMission6.GetComponent<EndCheckEvent>().GetKeyMisson();
        float throttleValue = thottle.value;
        // The end zone and its radar target appear only after three checkpoints, and the zone flag
        // is read again once it is enabled.
        if (countCheckPoint == 3)
        {
            EndMission6.SetActive(true);
            direction.GetComponent<RadarDirection>().mTarget = EndMission6.transform;
            eventKey = EndMission6.GetComponent<EndCheckEvent>().GetKeyMisson();
            if (eventKey && throttleValue == 0 && !keyCompleted)
            {
                dialog.SetActive(true);
                keyCompleted = true;
            }
        }
    }

    public void Mission7()
    {
        bool eventKey = EndMission7.GetComponent<EndCheckEvent>().GetKeyMisson();
        float yPosition = Plane.position.y;
        float throttleValue = thottle.value;
        // Mission 7 first needs a climb to 500, then a stop inside its end zone.
        if (yPosition >= 500)
        {
            keyMission7 = true;
        }
        
        if (keyMission7 &&eventKey&& throttleValue == 0 && !keyCompleted)
        {
            dialog.SetActive(true);
            keyCompleted = true;
        }
    }

    public void Mission8()
    {
        float yPosition = Plane.position.y;
        float throttleValue = thottle.value;
        // Climbing to 150 arms the mission and turns on the fire effect; after that, cutting the
        // throttle at or below height 30 completes it.
        if (yPosition >= 150)
        {
            keyMission8 = true;
            PartiCalFire.SetActive(true);
        }

        if (keyMission8 && throttleValue == 0 && yPosition <= 30)
        {
            dialog.SetActive(true);
            keyCompleted = true;
        }
    }

    public void Mission9()
    {
        bool eventKey = EndMission9.GetComponent<EndCheckEvent>().GetKeyMisson();
        float throttleValue = thottle.value;
        // After two checkpoints, the arrow is shown and aimed at the end zone, and a stop there
        // completes the mission.
        if (countCheckPoint == 2)
        {
            directionArrow.SetActive(true);
            Debug.Log("Mo");
            direction.GetComponent<RadarDirection>().mTarget = EndMission9.transform;
            if (eventKey && throttleValue == 0 && !keyCompleted)
            {
                dialog.SetActive(true);
                keyCompleted = true;
            }
        }
    }

    public void Mission10()
    {
        // Mission 10 walks through three checkpoints: each new count hides the previous one, shows
        // the next and points the radar at it, and a count of 3 completes.
        if (countCheckPoint == 0)
        {
            checkpointM10[0].SetActive(true);
            direction.GetComponent<RadarDirection>().mTarget = checkpointM10[0].transform;
        }
        else if (countCheckPoint == 1)
        {
            checkpointM10[0].SetActive(false);
            checkpointM10[1].SetActive(true);
            direction.GetComponent<RadarDirection>().mTarget = checkpointM10[1].transform;
        }
        else if (countCheckPoint == 2)
        {
            checkpointM10[1].SetActive(false);
            checkpointM10[2].SetActive(true);
            direction.GetComponent<RadarDirection>().mTarget = checkpointM10[2].transform;
        }
        else if (countCheckPoint == 3 && !keyCompleted)
        {
            dialog.SetActive(true);
            keyCompleted = true;
        }
    }
  
    public void UpCountCheckPoint()
    {
        countCheckPoint++;
    }

    public void MissionFailed()
    {
        if (!show)
        {
            // Failure comes from Gas running out or a wall hit reported through
            // PlaneController.SetMissonFailed.
            if (gas.MissonFailed() || collisionWall)
            {
                show = true;
                dialogFailed.SetActive(true);
                StartCoroutine(ShowInter());
            }
        }
        
    }

    public void StartLevel()
    {
        // Needs at least currentLevel entries in checkpointLevel; for example, level 10 reads
        // index 9.
        checkpointLevel[currentLevel - 1].SetActive(true);
        Transform[] checkpoint = checkpointLevel[currentLevel - 1].GetComponentsInChildren<Transform>();
        // Levels whose goal is a single end zone (4, 5, 7) point the radar there, the other listed
        // levels hide the arrow, and level 10 changes nothing here.
        switch (currentLevel)
        {
            case 1:
                directionArrow.SetActive(false);
                break;
            case 2:
                directionArrow.SetActive(false);
                break; 
            case 3:
                directionArrow.SetActive(false);
                break;
            case 4:
                direction.GetComponent<RadarDirection>().mTarget = EndMission4.transform;
                break;
            case 5:
                direction.GetComponent<RadarDirection>().mTarget = EndMission5.transform;
                break;
            case 6:
                directionArrow.SetActive(false);
                break;
            case 7:
                direction.GetComponent<RadarDirection>().mTarget = EndMission7.transform;
                break;
            case 8:
                directionArrow.SetActive(false);
                break;
            case 9:
                directionArrow.SetActive(false);
                Debug.Log("tat");
                break;
            default:
                break;           
        }    
      
    }
}
