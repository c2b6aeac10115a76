/*
 * Base for game scripts. RequireComponent guarantees that a ComponentCache and a
 * StatusEventReceiver are present, and Awake runs the subclass's OnAwake before it registers the
 * subclass's status handlers by name with the receiver.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

namespace CasualLib {
	[RequireComponent(typeof(ComponentCache))]
	[RequireComponent(typeof(StatusEventReceiver))]
	public class GameBehaviour : MonoBehaviour {

		private ComponentCache cacheData;
		protected ComponentCache cache {
			get {
				if (cacheData == null) {
					cacheData = GetComponent<ComponentCache>();
				}
				return cacheData;
			}
		}

		private StatusEventReceiver eventReceiver {
			get { return cache.Fetch<StatusEventReceiver>("eventReceiver"); }
		}

		private void Awake() {
			OnAwake();
			RegisterMethod();
		}

		private void RegisterMethod() {
			// Matches non-public instance methods whose names start with "O" and end in
			// StatusEnable or StatusDisable, such as OnJumpStatusEnable. Each matched method must
			// take no arguments and return void, or CreateDelegate throws.
			Regex regex = new Regex(@"^(On?\w+Status(Enable|Disable)|OnBefore?\w+StatusEnable)$");
			var methodInfos = GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance);
			foreach (var methodInfo in methodInfos) {
				if (regex.Match(methodInfo.Name).Success) {
					var action = Delegate.CreateDelegate(typeof(Action), this, methodInfo) as Action;
					eventReceiver.Register(action);
				}
			}
		}

		protected virtual void OnAwake() {
		}
	}
}
