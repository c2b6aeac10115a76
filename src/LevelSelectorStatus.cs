/*
 * Empty game status type; all its behaviour comes from GameStatus.
 */
using UnityEngine;
using CasualLib;

public class LevelSelectorStatus : GameStatus<LevelSelectorStatus>
{
}
