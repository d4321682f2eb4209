/*
 * Three button share states: isClosed, isIcon and isShareWindows, numbered 0 to 2.
 */
using UnityEngine;

public enum ButtonShareState {
    isClosed,
    isIcon,
    isShareWindows
}
