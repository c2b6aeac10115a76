/*
 * GameBehaviour with no members of its own.
 */
using UnityEngine;
using CasualLib;

public class KnowledgeButtonHandler : GameBehaviour
{

}
