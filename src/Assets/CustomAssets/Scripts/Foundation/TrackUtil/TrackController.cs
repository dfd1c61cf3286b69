/*
 * Static wrappers around Firebase Analytics. Every Track overload, TrackValue and SetUserProperty
 * first calls RuntimeCheck and does nothing unless the app runs as an iOS or Android player, so
 * editor and desktop runs log nothing. GetLogEvent builds event names as category, underscore,
 * event name; for example, category "DL" and event "start" give "DL_start". TrackNewUser logs
 * under the NewUser category only when LoadingSceneFirstPlayItem reports a first play.
 */
using UnityEngine;
using Assets.CustomAssets.Scripts.Foundation.LoadingProgress;
using Assets.CustomAssets.Scripts.Foundation.Common;
using Firebase.Analytics;

namespace Assets.CustomAssets.Scripts.Foundation.TrackUtil {
	//实际执行埋点工作
	public class TrackController : NoObjSingleton<TrackController>{
		//判断是否是新用户
		public static void TrackNewUser(string eventName){
			if (LoadingSceneFirstPlayItem.IsFirstPlayGame()) {
				Track (TrackCategory.NEW_USER,eventName);
			}
		}
		//传值为 test_event (category_eventName)
		public static void Track(string category, string eventName,params Parameter[] parameters)
		{
			if (!RuntimeCheck ()) {
				return;
			} 
			FirebaseAnalytics.LogEvent (GetLogEvent(category,eventName),parameters);
		}
		/// <summary>
		/// The double, int and string overloads attach one named parameter, while the params
		/// overload takes any number of parameters, including none.
		/// </summary>
		public static void Track(string category, string eventName,string parameterName, double value)
		{
			if (!RuntimeCheck ()) {
				return;
			} 
			FirebaseAnalytics.LogEvent (GetLogEvent(category,eventName),parameterName,value);
		}
		public static void Track(string category, string eventName,string parameterName, int value)
		{
			
			if (!RuntimeCheck ()) {
				return;
			} 
			FirebaseAnalytics.LogEvent (GetLogEvent(category,eventName),parameterName,value);
		}

		public static void Track(string category, string eventName,string parameterName, string value)
		{
			if (!RuntimeCheck ()) {
				return;
			} 
			FirebaseAnalytics.LogEvent (GetLogEvent(category,eventName),parameterName,value);
		}
		public static void Track(string category, string eventName)
		{
			if (!RuntimeCheck ()) {
				return;
			} 
			FirebaseAnalytics.LogEvent (GetLogEvent(category,eventName));

		}
		//测试上报值使用
		public static void TrackValue(string category, string eventName,double value)
		{
			if (!RuntimeCheck ()) {
				return;
			} 
			// Logs the number under Firebase's standard value parameter name.
			FirebaseAnalytics.LogEvent (GetLogEvent(category,eventName),FirebaseAnalytics.ParameterValue,value);
		}


		public static void SetUserProperty(string key,string value)
		{
			if (!RuntimeCheck ()) {
				return;
			} 
			FirebaseAnalytics.SetUserProperty(key,value);
		}
		public static bool RuntimeCheck()
		{
			// 不在iOS和android平台就不用注册数据，在编辑器下面也不用注册数据
			return Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android;
		}
		public static string GetLogEvent(string category,string eventName){
			return category + "_" + eventName;
		}
	}
}
