/*
 * Empty status that StatusMachine requires, used as its starting state and as the state
 * ResetStatus returns to.
 */
using UnityEngine;

namespace CasualLib
{
    public class NoneStatus : Status
    {
    }
}
