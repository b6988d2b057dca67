namespace DragonBones
{
	/// <summary>
	/// -示例：
	/// <code>
	/// // 创建一个滤镜类，并继承自IAnimateble。
	/// public class MyFilter : IAnimateble
	/// {
	///     private _time:Number = 0.0;
	///     private _clock:WorldClock = null;
	/// 
	///     // 创建一个滤镜构造函数，创建一个独立的时钟。
	///     public MyFilter()
	///     {
	///         this._clock = new WorldClock();
	///     }
	/// 
	///     // 实现IAnimateble接口，滤镜的动画实现必须封装到advanceTime(passedTime:number)方法内。
	///     public AdvanceTime(passedTime:number):void
	///     {
	///     _time += passedTime;
	///     //do effect.
	///     }
	/// 
	///     public uint Update()
	///     {
	///     // 在一个顶层对象内自动更新。
	///     addEventListener(Event.ENTER_FRAME, this._onUpdate, this);
	///     }
	/// 
	///     public void Dispose()
	///     {
	///     // 释放时。
	///     removeEventListener(Event.ENTER_FRAME, this._onUpdate, this);
	///     }
	/// 
	///     // 时钟由外部控制。
	///     public clock(value:WorldClock):void
	///     {
	///     this._clock = value;
	///     }
	/// 
	///     private void _onUpdate()
	///     {
	///     // 由时钟为滤镜进行动画更新。
	///     this._clock.AdvanceTime(-1.0);
	///     }
	/// }
	/// </code>
	/// </summary>
	/// <see cref="DragonBones.WorldClock"/>
	/// <version>DragonBones 5.3</version>
	/// <language>en_US</language>
	public interface IAnimateble
	{
		/// <summary>
		/// - 为所有的骨架动画或滤镜更新一个时间。
		/// </summary>
		/// <param name="passedTime">两帧之间的时间间隔。 （以秒为单位）</param>
		/// <version>DragonBones 5.3</version>
		/// <language>en_US</language>
		void AdvanceTime(float passedTime);
		/// <summary>
		/// - 该实例所在的时钟。
		/// </summary>
		/// <version>DragonBones 5.3</version>
		/// <language>en_US</language>
		WorldClock clock { set; get; }
	}
}
