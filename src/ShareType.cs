/*
 * Four share targets: Native, Facebook, Twitter and Whatsapp, numbered 0 to 3.
 */
using UnityEngine;

public enum ShareType {
    Native,
    Facebook,
    Twitter,
    Whatsapp
}
