/*
 * On enable it waits 2.5 seconds, plays the change effect, waits another 0.6 seconds, then
 * switches the form to the portal generate status: 3.1 seconds in all.
 */
using System.Collections;
using CasualLib;
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectorFormPreviewStatus : FormStatus<LevelSelectorFormPreviewStatus>
{
	private LevelEarthChangeEffect effect {get{return cache.FetchChild<LevelEarthChangeEffect>("effect");}}
	
	protected override void OnEnableHandle()
	{
		StartCoroutine(Wait());
	}
	
	IEnumerator Wait()
	{
		yield return new WaitForSeconds(2.5f);
		effect.Play();
		
		yield return new WaitForSeconds(.6f);
		machine.Change<LevelSelectorFormPortalGenerateStatus>();
		
	}
} 
