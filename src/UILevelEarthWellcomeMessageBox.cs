/*
 * Adds nothing to UICanvasMessageBox; the type only names this welcome box.
 */
using UnityEngine;

public class UILevelEarthWellcomeMessageBox : UICanvasMessageBox
{

}
