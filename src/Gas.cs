/*
 * Works as a fuel gauge and mission timer. The allowed seconds come from MissionData.missionTime
 * for the current level, and each LateUpdate adds elapsed time. The needle turns from its starting
 * Z angle toward the negated angle as the time is used. Once the used time passes the maximum,
 * MissonFailed returns true, which GameController polls each frame. In level 0 all of this is
 * skipped.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gas : MonoBehaviour
{
    [SerializeField]
    private Image mNeedle;

    private RectTransform mRectTransform;
    private Vector3 mCurrentRotation;
    private float mMaxZ;
    private float mPercent;
    private float mMaxGas;
    private float mGasUsed;
    private int currentLevel;
    private MissionData mMissionData;
    private bool keyMissonFailed;
   
    void Start()
    {
        mMissionData = new MissionData();
        keyMissonFailed = false;
        currentLevel = PlayerPrefs.GetInt("currentLevel");

        if (currentLevel == 0)
        {
            return;
        }
        // Indexed by level minus one, so missionTime needs an entry for every playable level.
        mMaxGas = mMissionData.missionTime[currentLevel - 1];
        mGasUsed = 0;
        mRectTransform = mNeedle.gameObject.GetComponent<RectTransform>();
        mCurrentRotation = mRectTransform.eulerAngles;
        mMaxZ = -mCurrentRotation.z;       
        
    }

    void LateUpdate()
    {
        if (currentLevel == 0)
        {
            return;
        }
        if (mGasUsed < mMaxGas)
        {
            mGasUsed += Time.deltaTime;
            // For example, 60 seconds allowed with 30 used gives 0.5, which puts the needle
            // halfway to its end angle.
            mPercent = mGasUsed / mMaxGas;
            mRectTransform.eulerAngles = new Vector3(0, 0, Mathf.Lerp(mCurrentRotation.z, mMaxZ, mPercent));       
        }
        else if(mGasUsed > mMaxGas) {
            keyMissonFailed = true;
            Debug.Log(keyMissonFailed);
        }
    }

    public bool MissonFailed()
    {
        return keyMissonFailed;
    }
}
