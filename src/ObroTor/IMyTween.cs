/*
 * Declares a contract for playing tweens on a Unity Transform. Nearly all of it is PlayTween
 * overloads, plus KillTween and IsLoop. Every PlayTween takes the Transform, a TWEEN_TYPE, an
 * object-typed argument named from and a float time. Each then adds some mix of target, delay,
 * loopdelay, ease, dotloop, loop, id and a string callback name, and ends with an optional
 * _boolShowCallback that defaults to true. Only the first, longest overload takes FromBool. No
 * member returns a value, so a caller gets no handle back from PlayTween; KillTween takes an int
 * or string key instead.
 */
using UnityEngine;

namespace ObroTor
{
	/// <summary>
	/// Any implementing class must define every member below, since none has a body here. Adding an
	/// overload to this interface therefore forces every implementer to change as well.
	/// </summary>
	public interface IMyTween
	{
		#region DOTWEEN
		/// <summary>
		/// Longest form. Time comes before target and from here, the reverse of the shorter
		/// overloads that follow. It is the only overload taking FromBool. Because from is typed
		/// object, a float meant for time that lands in from's slot still compiles, so the argument
		/// order shown must be kept by hand.
		/// </summary>
		void PlayTween(Transform t,TWEEN_TYPE type,float time,Vector3 target,object from,float delay,float loopdelay,EASE_TYPE ease,int dotloop,TWEEN_LOOP loop,int id,bool FromBool,string _stringCallback,bool _boolShowCallback = true);
		/// <summary>
		/// Shortest form, with no target. Each overload in this block and the next comes in a pair.
		/// The second of each pair inserts a Vector3 target before from and otherwise has the same
		/// parameters. Since from is object, any value, even a Vector3, can fill it, so the types
		/// of the later arguments decide which overload binds.
		/// </summary>
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,string _stringCallback,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,string _stringCallback,bool _boolShowCallback = true);
		/// <summary>
		/// An int in this position selects the id overload. PlayTween(t, type, from, 1f, 2) binds 2
		/// to id, because int to int is an exact match and beats the conversion to float. Passing
		/// 2f instead binds it to loopdelay in the next-but-one overload.
		/// </summary>
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,int id,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,int id,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,float loopdelay,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,float loopdelay,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,float loopdelay,string _stringCallback,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,float loopdelay,string _stringCallback,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,float loopdelay,int id,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,float loopdelay,int id,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,EASE_TYPE ease,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,EASE_TYPE ease,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,EASE_TYPE ease,string _stringCallback,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,EASE_TYPE ease,string _stringCallback,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,EASE_TYPE ease,int id,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,EASE_TYPE ease,int id,bool _boolShowCallback = true);
		/// <summary>
		/// Only this pair takes ease before loopdelay. Every other overload that takes both puts
		/// loopdelay first, so swapping the two arguments picks a different overload or fails to
		/// compile.
		/// </summary>
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,EASE_TYPE ease,float loopdelay,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,EASE_TYPE ease,float loopdelay,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,float loopdelay,EASE_TYPE ease,string _stringCallback,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,float loopdelay,EASE_TYPE ease,string _stringCallback,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,float loopdelay,EASE_TYPE ease,int id,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,float loopdelay,EASE_TYPE ease,int id,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,TWEEN_LOOP loop,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,TWEEN_LOOP loop,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,TWEEN_LOOP loop,string _stringCallback,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,TWEEN_LOOP loop,string _stringCallback,bool _boolShowCallback = true);
		/// <summary>
		/// Here id comes before loop. The next block takes the same values with loop before id, so
		/// both orders compile.
		/// </summary>
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,int id,TWEEN_LOOP loop,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,int id,TWEEN_LOOP loop,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,float loopdelay,TWEEN_LOOP loop,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,float loopdelay,TWEEN_LOOP loop,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,float loopdelay,TWEEN_LOOP loop,string _stringCallback,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,float loopdelay,TWEEN_LOOP loop,string _stringCallback,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,float loopdelay,int id,TWEEN_LOOP loop,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,float loopdelay,int id,TWEEN_LOOP loop,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,EASE_TYPE ease,TWEEN_LOOP loop,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,EASE_TYPE ease,TWEEN_LOOP loop,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,EASE_TYPE ease,TWEEN_LOOP loop,string _stringCallback,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,EASE_TYPE ease,TWEEN_LOOP loop,string _stringCallback,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,EASE_TYPE ease,int id,TWEEN_LOOP loop,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,EASE_TYPE ease,int id,TWEEN_LOOP loop,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,float loopdelay,EASE_TYPE ease,TWEEN_LOOP loop,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,float loopdelay,EASE_TYPE ease,TWEEN_LOOP loop,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,float loopdelay,EASE_TYPE ease,TWEEN_LOOP loop,string _stringCallback,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,float loopdelay,EASE_TYPE ease,TWEEN_LOOP loop,string _stringCallback,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,float loopdelay,EASE_TYPE ease,int id,TWEEN_LOOP loop,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,float loopdelay,EASE_TYPE ease,int id,TWEEN_LOOP loop,bool _boolShowCallback = true);

		/// <summary>
		/// In this block id always follows loop directly. Unlike the block above, it includes
		/// overloads that take both an id and a string callback name.
		/// </summary>
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,TWEEN_LOOP loop,int id,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,TWEEN_LOOP loop,int id,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,TWEEN_LOOP loop,int id,string _stringCallback,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,TWEEN_LOOP loop,int id,string _stringCallback,bool _boolShowCallback = true);
		/// <summary>
		/// dotloop is an int like id and appears only in overloads that also take loop and id. With
		/// both passed by position, the first int is dotloop and the second is id. For example,
		/// (..., 3, TWEEN_LOOP.Yoyo, 7) sets dotloop to 3 and id to 7, the same order the longest
		/// form uses.
		/// </summary>
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,int dotloop,TWEEN_LOOP loop,int id,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,int dotloop,TWEEN_LOOP loop,int id,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,float loopdelay,TWEEN_LOOP loop,int id,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,float loopdelay,TWEEN_LOOP loop,int id,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,float loopdelay,TWEEN_LOOP loop,int id,string _stringCallback,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,float loopdelay,TWEEN_LOOP loop,int id,string _stringCallback,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,float loopdelay,int dotloop,TWEEN_LOOP loop,int id,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,float loopdelay,int dotloop,TWEEN_LOOP loop,int id,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,EASE_TYPE ease,TWEEN_LOOP loop,int id,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,EASE_TYPE ease,TWEEN_LOOP loop,int id,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,EASE_TYPE ease,TWEEN_LOOP loop,int id,string _stringCallback,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,EASE_TYPE ease,TWEEN_LOOP loop,int id,string _stringCallback,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,EASE_TYPE ease,int dotloop,TWEEN_LOOP loop,int id,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,EASE_TYPE ease,int dotloop,TWEEN_LOOP loop,int id,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,float loopdelay,EASE_TYPE ease,TWEEN_LOOP loop,int id,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,float loopdelay,EASE_TYPE ease,TWEEN_LOOP loop,int id,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,float loopdelay,EASE_TYPE ease,TWEEN_LOOP loop,int id,string _stringCallback,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,float loopdelay,EASE_TYPE ease,TWEEN_LOOP loop,int id,string _stringCallback,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,object from,float time,float loopdelay,EASE_TYPE ease,int dotloop,TWEEN_LOOP loop,int id,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,Vector3 target,object from,float time,float loopdelay,EASE_TYPE ease,int dotloop,TWEEN_LOOP loop,int id,bool _boolShowCallback = true);

		/// <summary>
		/// Time-first forms like the longest one: time, target and from, then delay, with loopdelay
		/// in the first only. They take no ease, loop mode or id.
		/// </summary>
		void PlayTween(Transform t,TWEEN_TYPE type,float time,Vector3 target,object from,float delay,float loopdelay,bool _boolShowCallback = true);
		void PlayTween(Transform t,TWEEN_TYPE type,float time,Vector3 target,object from,float delay,bool _boolShowCallback = true);
		/// <summary>
		/// Time-first counterpart of the from-first overload taking loopdelay, loop and id. With no
		/// target present, only the positions of time and from tell the two apart.
		/// </summary>
		void PlayTween(Transform t,TWEEN_TYPE type,float time,object from,float loopdelay,TWEEN_LOOP loop,int id,bool _boolShowCallback = true);
		#endregion

		/// <summary>
		/// Stops tweens by a string key. The int overload below is separate, so a numeric literal
		/// binds there and only a string binds here.
		/// </summary>
		void KillTween(string id);
		void KillTween(int ide);

		/// <summary>
		/// Takes one of the five TWEEN_LOOP values, NONE through Incremental. What it returns for
		/// each value is up to the implementer.
		/// </summary>
		bool IsLoop(TWEEN_LOOP loop);
	}
}
