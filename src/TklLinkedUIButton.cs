/*
 * Adds nothing to LinkedUIButton and behaves exactly like its base class.
 */
using UnityEngine;

public class TklLinkedUIButton : LinkedUIButton {
}
