/*
 * Groups constants under nested static classes named for the part of the program that uses them.
 * Most values are event name strings, and each is prefixed with its group's name. That prefix lets
 * two groups both define EVENT_DESTROY without their string values colliding.
 */
using UnityEngine;
using UnityEngine.Networking;
using LitJson;
using UnityEngine.SceneManagement;
namespace Evmera{
	internal static class Const{
		public static class Check{
			public const float CHECK_INTERVAL=0.125f;
		}
		public static class MBEventsManager{
			public const string EVENT_AWAKE="MBEventsManager.Awake";
			public const string EVENT_START="MBEventsManager.Start";
			public const string EVENT_UPDATE="MBEventsManager.Update";
			public const string EVENT_FIXED_UPDATE="MBEventsManager.FixedUpdate";
			public const string EVENT_LATE_UPDATE="MBEventsManager.LateUpdate";
			/// <summary>
			/// Pause and focus each get a separate YES and NO name rather than one name carrying a
			/// flag, so a handler can subscribe to a single state.
			/// </summary>
			public const string EVENT_APPLICATION_PAUSE_TRUE="MBEventsManager.OnApplicationPause.YES";
			public const string EVENT_APPLICATION_PAUSE_FALSE="MBEventsManager.OnApplicationPause.NO";
			public const string EVENT_APPLICATION_FOCUS_TRUE="MBEventsManager.OnApplicationFocus.YES";
			public const string EVENT_APPLICATION_FOCUS_FALSE="MBEventsManager.OnApplicationFocus.NO";
			public const string EVENT_APPLICATION_QUIT="MBEventsManager.OnApplicationQuit";
			public const string EVENT_DESTROY="MBEventsManager.OnDestroy";
			public const string EVENT_AFTER_RENDERING="MBEventsManager.OnAfterRendering";
			public const string EVENT_RENDER_IMAGE="MBEventsManager.OnRenderImage";
		}
		public static class Unit{
			public const string EVENT_RENDERING_CHANGED="Unit.RenderingChanged";
			public const string EVENT_RENDER_STOP="Unit.OnRender.Stop";
			/// <summary>
			/// This has the same suffix as MBEventsManager.EVENT_DESTROY; only the "Unit." prefix
			/// keeps the two values apart.
			/// </summary>
			public const string EVENT_DESTROY="Unit.OnDestroy";
			public const string EVENT_VISIBILITY_CHANGED="Unit.VisibilityChanged";
		}
		public static class UnitsManager{
			public const string EVENT_UNIT_VISIBLE="UnitsManager.UnitVisible";
			public const string EVENT_UNIT_INVISIBLE="UnitsManager.UnitInvisible";
		}
	}
}
