// Stand-in of the screenshot-sharing plug-in: a blank capture kept under "__screenshot__" and a share button's state.
using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.SharingSystem
{
    public static class VSSHARE
    {
        public enum ButtonShareState
        {
            Hidden,
            Waiting,
            Open
        }

        public static bool haveScreenshotAvailable { get; private set; }

        static ButtonShareState mState;

        static VSSHARE()
        {
            Engine.Resetting += () =>
            {
                haveScreenshotAvailable = false;
                mState = ButtonShareState.Hidden;
            };
        }

        // Keeps a blank capture and waits for the share button to be opened.
        public static void DOTakeScreenShot()
        {
            if (GameObject.Find("__screenshot__") == null)
                new GameObject("__screenshot__").AddComponent<Image>().sprite = new Sprite();

            haveScreenshotAvailable = true;
            mState = ButtonShareState.Waiting;
        }

        public static ButtonShareState GetButtonShareState()
        {
            return mState;
        }

        public static void DOOpenScreenshotButton()
        {
            mState = ButtonShareState.Open;
        }

        public static void DOHideScreenshotIcon()
        {
            haveScreenshotAvailable = false;
            mState = ButtonShareState.Hidden;
        }
    }
}
