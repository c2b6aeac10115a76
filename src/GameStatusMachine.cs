/*
 * Static front for the StatusMachine on the singleton's own object. Change and Back forward
 * straight to that machine, so callers need no reference to it.
 */
using UnityEngine;
using CasualLib;
using System;

[RequireComponent(typeof(StatusMachine))]
public class GameStatusMachine : Singleton<GameStatusMachine>
{
	private StatusMachine machine { get { return cache.Fetch<StatusMachine>("machine"); } }
	
	public static void Change<TStatus>() where TStatus : Status
	{
		instance.machine.Change<TStatus>();
	}

	public static void Change(Type status)
	{
		instance.machine.Change(status);
	}

	public static void Back()
	{
		instance.machine.Back();
	}
}
