/*
 * Declares an empty class with no members; nothing here reads versions.
 */
using UnityEngine;

public class IosVersion
{

}
