/*
 * Button handler that calls VSSHARE.DOTakeScreenShot and does nothing else.
 */
using UnityEngine;

public class ScreenShoot : MonoBehaviour {

    //스크린샷
    public void BtnDown()
    {
        TalroDor.SharingSystem.VSSHARE.DOTakeScreenShot();
    }
}
