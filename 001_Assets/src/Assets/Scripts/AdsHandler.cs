/*
 * Gates ad requests: other request types always pass, and a full-screen request passes only after
 * the interval has elapsed since the last one passed.
 */
using UnityEngine;

public class AdsHandler : MonoBehaviour
{
    private float mfPrevAdsShownTime;
    public float _fAdsDisplayInterval;
    
    public bool IsAdsDisplayAllowed(eEXTERNAL_REQ_TYPE eExtRequestType)
    {
        if(eExtRequestType != eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads)
            return true;
        
        // Real time keeps counting while the game is paused.
        if(Time.realtimeSinceStartup - mfPrevAdsShownTime >= _fAdsDisplayInterval)
        {
            // ads to be shown after 60 secs for every ad.
            _fAdsDisplayInterval = 60;
            
            mfPrevAdsShownTime = Time.realtimeSinceStartup;
            return true;
        }
        
        return false;
    }
}
