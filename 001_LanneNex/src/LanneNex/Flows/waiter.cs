/*
 * Lets a handler written as an iterator pause until events fire: EventWaiter steps the iterator,
 * and each yielded Wait(...) that returns true suspends it until its condition holds. A condition
 * is a tree of EventContainer nodes; Event leaves hook a real event by reflection through an
 * EventRaiser that latches true on the first raise, and And, Or, Not, Count and Eval combine
 * children. Each Wait resets the tree and evaluates it once; if false it hooks the events,
 * re-evaluates from the root on every raise and, once true, unhooks them and resumes the iterator.
 * No locking is done, so resumption runs on whichever thread raises the event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace LanneNex.Flows
{
	#region EventWaiter

	/// イベント待機を行うクラス
	public class EventWaiter
	{
		// 非同期処理の反復メソッド
		readonly IEnumerator<bool> _Etor;

		// 定義されているイベント待機時の処理
		public EventContainer Container{ get; private set; }

		// 非同期処理終了時に発生するイベント
		public event EventHandler Finally;

		// 非同期処理が終了したかどうか
		public bool IsFinished{ get; private set; }


		// ---------------------------------------------------------------------


		#region Private Fields

		ActionWrapper			_OnEndWait	= new ActionWrapper();

		#endregion


		/// コンストラクタ
		/// <param name="asyncro_handler">
		/// 非同期処理を記述したメソッド
		/// </param>
		public EventWaiter(
			Func<EventWaiter, IEnumerable<bool>> asyncro_handler
		) {
			// 非同期処理専用の反復子を取得
			_Etor = asyncro_handler(this).GetEnumerator();

			// 非同期反復子をまわす
			_MoveEnumeratorNext();
		}

		/// 指定したイベント待機内容で待機
		public bool
		Wait(
			EventContainer	container
		) {
			// Reset clears every leaf's latch first, so a true result at this first evaluation
			// comes from nodes such as Not: Not(M) is true at once and the iterator continues
			// without hooking anything. Otherwise _OnEndWait is emptied of the previous wait's
			// unhook actions before SetupWait adds this wait's, and the new WaitHelper starts with
			// an empty EventList, so every wait hooks its events afresh.
			Container	= container;

			// イベント評価を初期化
			container.Reset();

			// 評価更新終了時に呼び出すactionの登録
			ActionWrapper on_end_update = new ActionWrapper();

			// イベント評価の更新
			container.UpdateEvaluation( on_end_update );

			// on_end_updateを呼び出し
			on_end_update.Call();

			// 常にイベントが評価成功なら非同期処理を継続
			if( container.Evaluation ) { return false; }

			// ---------------------------------------------------------------------

			// コールバック用のクラスを作成
			WaitHelper	helper	= new WaitHelper();


			// EventNotifier は評価更新を行なった後
			// 継続することで待機復帰処理を実装
			helper.EventNotifier = () => {
				// on_end_updateを解除
				on_end_update.Clear();

				// 再度評価更新
				container.UpdateEvaluation( on_end_update );

				// on_end_updateを呼び出し
				on_end_update.Call();

				// 評価成功したら復帰
				if( container.Evaluation ) {
					// 待機終了時の処理を呼びだす
					_OnEndWait.Call();

					// 非同期処理を継続
					_MoveEnumeratorNext();
				}
			};

			// 同条件の待機時に呼び出す動作のクリア
			_OnEndWait.Clear();

			// イベントコンテナに待機の設定を行わせる
			// _OnEndWait は "指定したイベント待機を停止以外の理由で終了する"
			// 際に呼び出す処理を登録しておくためのもの
			container.SetupWait( helper, _OnEndWait );
			// Returning true makes _MoveEnumeratorNext stop, so the iterator stays suspended until
			// the notifier or CancelWait advances it.
			return true;
		}

		/// 単一イベント待機用
		public bool
		Wait(
			object	instance,
			string	event_name
		) {
			// A new Event is built on each call, but within one wait Events on the same instance
			// and event name still share one EventRaiser.
			return Wait( new Event( instance, event_name ) );
		}

		/// 反復子を数え上げる
		void
		_MoveEnumeratorNext() {
			// Steps the iterator until it yields true, which suspends it, or ends; a yielded
			// false, as Wait returns when its condition already holds, moves straight to the next
			// step. The constructor calls this too, so the handler runs synchronously up to its
			// first real wait inside new EventWaiter, and anything it needs must exist before
			// construction.
			while( _Etor.MoveNext() ) {
				if( _Etor.Current ) { return; }
			}
			// Reached only when MoveNext returns false, i.e. the handler has run to its end.
			_Finalize();
		}

		/// 待機のみ解除、終了処理を継続する
		public void
		CancelWait() {
			// Unhooks the current wait's events, then resumes the iterator as if the condition had
			// been met; the condition is not evaluated.
			_OnEndWait.Call();
			_MoveEnumeratorNext();
		}

		/// 現在の待機中の動作と、終了処理を停止する。
		public void
		CancelFunc() {
			_OnEndWait.Call();
			// Only the hooks of the current wait are removed; the handler is not advanced before
			// it is finalized.
			_Finalize();
		}

		// 終了処理
		void
		_Finalize() {
			// Finally is raised before the enumerator is disposed; disposing runs any pending
			// finally blocks inside the iterator.
			if( Finally != null ) { Finally( this, EventArgs.Empty ); }
			_Etor.Dispose();

			IsFinished	= true;
		}
	};

	/// Actionをラップするためのクラス
	public class ActionWrapper
	{
		// Actionの実体
		public Action	Val;

		/// コンストラクタ
		public
		ActionWrapper() {
			// Val is a multicast delegate built with +=; because delegates are immutable, passing
			// the wrapper instead of an Action lets callees such as SetupEvent and Count add to a
			// list that Wait later calls.
			Val	= null;
		}
		/// 他のクラスから使いたいので公開しているメソッド
		public void
		Call() {
			// Call runs every appended action in order; Clear drops them all, so a wrapper reused
			// across passes does not repeat old actions.
			if( Val != null ) { Val(); }
		}
		/// 他のクラスから使いたいので公開しているメソッド
		public void
		Clear() {
			Val	= null;
		}
	};
	#endregion

	#region WaitHelper
	/// 指定したイベントをフックする際に呼び出す動作と
	/// イベント発生時のイベント引数を保持するだけの
	/// コールバック用に作った構造体
	internal class WaitHelper
	{
		// イベント発生時の動作
		public Action	EventNotifier;

		// 使用するイベント一覧
		// キーがお互いに出来うるだけ固有となるように
		// インスタンスとイベント名を保持する。
		public Dictionary<EventBaseInfo, EventRaiser>	EventList
		= new Dictionary<EventBaseInfo, EventRaiser>();
	};

	/// 最低限イベントを識別するために必要な情報を集めた構造体
	internal struct	EventBaseInfo
	{
		/// <summary>
		/// EventBaseInfo is the EventList key; as a struct it compares by value over both fields,
		/// so two Event objects naming the same instance and event map to one entry.
		/// </summary>
		public object	Instance;	// インスタンス
		public string	EventName;	// イベント名

		/// 引数つきコンストラクタ
		public EventBaseInfo(
			object	instance,
			string	event_name
		) {
			Instance	= instance;
			EventName	= event_name;
		}
	};
	#endregion

	#region Event classes
	/// イベント評価値のコンテナ抽象基底クラス
	public abstract class EventContainer
	{
		/// イベント評価値
		public virtual bool Evaluation { get; protected set; }



		/// イベント評価初期化用
		public virtual void
		Reset() {}


		/// 各クラス内での待機設定の正・誤をセットしてもらうためのメソッド
		internal virtual void
		SetupWait(
			WaitHelper		helper,
			ActionWrapper	on_end_wait
		) {}


		/// 評価値を更新し、評価値を返す。
		internal abstract bool
		UpdateEvaluation( ActionWrapper	on_end_update );
	};



	/// イベントのベースクラス
	public class Event
		: EventContainer
	{
		/// のクラスが使用するイベントのオーナー
		public	readonly	object					Instance;

		/// のクラスが使用するイベントの情報
		public	readonly	EventInfo				EventInfo;



		/// イベント時に送られてくるイベント送り主
		public object Sender
		{
			// Sender, E and Evaluation read through the current raiser, which is the shared
			// EventRaiser.Empty (null, null, false) until SetupWait assigns a real one.
			get { return _Raiser.Sender; }
		}

		/// イベント時に送られてくるイベント引数
		public EventArgs E
		{
			get { return _Raiser.E; }
		}

		/// イベント評価
		public override bool Evaluation
		{
			get { return _Raiser.Evaluation; }
		}

// -----------------------------------------------------------------------------

		// 指定したイベントを内部でフックして必要な情報を取得するクラス
		EventRaiser	_Raiser	= EventRaiser.Empty;

		/// コンストラクタ
		public
		Event(
			object	instance,
			string	event_name
		) {
			// イベントを使用するインスタンスを設定
			Instance	= instance;

			// 使用するイベントの情報を取得
			EventInfo	= instance.GetType().GetEvent( event_name );
		}

		/// 評価の初期化
		public override void
		Reset() {
			// Raiserのイベント更新前の初期化メソッドを呼ぶ
			_Raiser.Reset();
		}

		/// イベント待機の設定
		internal override void
		SetupWait(
			WaitHelper		helper,
			ActionWrapper	on_end_wait
		) {
			// Raiserを生成する際に必要となる情報
			EventBaseInfo	info;
			// Events with the same instance and event name in one wait reuse the first one's
			// raiser, so the event is hooked once and both leaves read one latch; And(Event(H),
			// Not(Event(H))) therefore can never become true.
			info.Instance	= Instance;
			info.EventName	= EventInfo.Name;

			// 使用するイベントが既に生成されていた場合
			if( helper.EventList.ContainsKey( info ) ) {
				// 既に作成されているRaiserを引き取り
				_Raiser	= helper.EventList[ info ];
			}
			else {
				// イベントを指定してRaiserを作成する
				_Raiser	= new EventRaiser( this );

				// Raiser内でイベントをフックする
				_Raiser.SetupEvent( helper, on_end_wait );

				// 作成したRaiserをキャッシュしておく
				helper.EventList.Add( info, _Raiser );
			}
		}

		/// イベントの更新
		internal override bool
		UpdateEvaluation(
			ActionWrapper	on_end_update
		) {
			// 評価を引き渡す以外何も行わなくてよし
			return _Raiser.Evaluation;
		}
	}

	/// Eventの実体を保持するクラス
	internal class EventRaiser
	{
		/// <summary>
		/// Null only in EventRaiserEmpty, which overrides SetupEvent, the one method that reads it.
		/// </summary>
		Event	_Event;

		/// イベント時に送られてくるイベント送り主
		public object Sender{ get; private set; }
		/// イベント時に送られてくるイベント引数
		public EventArgs E{ get; private set; }

		/// イベントが評価に成功したかどうか
		public bool Evaluation{ get; private set; }



		/// コンストラクタ
		public
		EventRaiser( Event event_ ) {
			_Event	= event_;
		}

		/// イベント評価の初期化
		public virtual void
		Reset() {
			// Clearing Evaluation re-arms the handler, which ignores raises while the latch is
			// set.
			Sender		= null;
			E			= null;
			Evaluation	= false;
		}

		/// イベントの設定
		public virtual void
		SetupEvent(
			WaitHelper			helper,
			ActionWrapper		on_end_wait
		) {
			// Shared by the handler and the unhook action, so a raise that still reaches the
			// handler after removal is ignored.
			bool	is_removed	= false;
			// Latches on the first raise after a reset: records its sender and arguments, sets
			// Evaluation and asks the wait to re-evaluate; later raises are ignored until Reset
			// clears the latch, as Count does after counting each one.
			EventHandler	handler = ( _sender, _e ) => {
				// 受け取ったイベントをフックから外していたら何もしない
				if( is_removed ) return;

				// 評価成立していたら何もしない。
				if( Evaluation ) return;

				// イベント引数類を取得
				Sender		= _sender;
				E			= _e;

				// イベント評価を成立させる
				Evaluation	= true;

				// Helperのイベント更新時に使われる処理を呼び出す
				helper.EventNotifier();
			};

			// 指定したイベントにハンドラを追加
			_Event.EventInfo.GetAddMethod().Invoke(
				_Event.Instance,
				new EventHandler[]{ handler }
			);

			// onEndWaitアクションにハンドラを外す処理を追加
			on_end_wait.Val	+= () => {
				// The same handler instance is passed to the remove accessor; the action joins
				// on_end_wait, so it runs when the wait ends or is cancelled. Both reflective
				// calls pass an EventHandler, so the hooked event must use that delegate type.
				_Event.EventInfo.GetRemoveMethod().Invoke(
					_Event.Instance,
					new EventHandler[]{ handler }
				);

				is_removed	= true;
			};
		}

		/// <summary>
		/// One instance serves every Event as its starting raiser; its Reset and SetupEvent do
		/// nothing and its values stay null and false.
		/// </summary>
		static EventRaiserEmpty	_Empty	= new EventRaiserEmpty();

		/// 空のイベントを返す
		public	static EventRaiser Empty { get { return _Empty; } }
	}

	/// 便利クラスの為に空のRaiserクラスを用意しておく
	internal class EventRaiserEmpty
		: EventRaiser
	{
		/// コンストラクタ
		public
		EventRaiserEmpty() : base( null ) {}

		/// イベント評価の初期化
		public override void
		Reset() {}

		/// イベントの設定
		public override void
		SetupEvent(
			WaitHelper 		helper,
			ActionWrapper	on_end_wait
		) {}
	}
	#endregion


	#region Condition classes
	/// イベント条件クラスの抽象ベースクラス
	/// 様々な動作をサポートするために中間的なクラスを挟む
	public abstract class Condition
		: EventContainer
	{
		// 客となるイベント
		protected readonly	EventContainer[]	_Containers;

		/// 評価更新に呼び出す処理
		protected abstract bool
		OnUpdateEvaluation( ActionWrapper	on_end_update );

		/// コンストラクタ
		protected
		Condition( params EventContainer[]	containers ) {
			// Children are kept as given; Reset and SetupWait skip a null array.
			_Containers	= containers;
		}

		/// 評価を初期化させる
		public sealed override void
		Reset() {
			// 客の評価を初期化させる
			if( _Containers != null ) {
				// Recurses through the whole tree, clearing every leaf latch and Count counter
				// before a wait's first evaluation.
				_Containers.ForEach( c => c.Reset() );
			}

			// 自身の評価を初期化する
			Evaluation	= false;

			// 初期化時に呼び出す処理
			OnReset();
		}

		/// 待機の設定
		internal sealed override void
		SetupWait(
			WaitHelper		helper,
			ActionWrapper	on_end_wait
		) {
			// Every leaf is hooked with the same helper and on_end_wait, so one raise anywhere
			// re-evaluates from the root and one Call unhooks them all.
			if( _Containers != null ) {
				_Containers.ForEach( c => c.SetupWait( helper, on_end_wait ) );
			}
			OnSetupWait( on_end_wait );
		}

		/// 評価を更新させる
		internal sealed override bool
		UpdateEvaluation(
			ActionWrapper	on_end_update
		) {
			// Stored so parents and Wait can read Evaluation without running the update again.
			Evaluation	= OnUpdateEvaluation( on_end_update );
			return Evaluation;
		}

		/// 初期化時に呼び出す処理
		protected virtual void OnReset() {}

		/// 待機設定時に呼びだす処理
		protected virtual void OnSetupWait( ActionWrapper on_end_wait ) {}
	}



	/// AndConnection
	public class And
		: Condition
	{
		/// 全イベント列
		public EventContainer[]	Containers { get { return _Containers; } }

		/// コンストラクタ
		public And(
			params EventContainer[] containers
		) : base( containers ) {}

		/// 評価更新に呼び出す処理
		protected override bool
		OnUpdateEvaluation(
			ActionWrapper	on_end_update
		) {
			// &= does not short-circuit, so every child is updated on each pass even after one is
			// false. E.g. And(L, M, H) with ticks every 1100, 550 and 220 ms becomes true on the
			// first L tick, since M and H have latched by then.
			bool	is_raised	= true;
			Containers.ForEach( c =>
					is_raised	&= c.UpdateEvaluation( on_end_update )
				);
			return is_raised;
		}
	}



	/// OrConnection
	public class Or
		: Condition
	{
		/// 全イベント列
		public EventContainer[]	Containers { get { return _Containers; } }

		/// コンストラクタ
		public Or(
			params EventContainer[] containers
		) : base( containers ) {}

		/// 評価更新に呼び出す処理
		protected override bool
		OnUpdateEvaluation(
			ActionWrapper	on_end_update
		) {
			// |= also updates every child each pass; Or(L, M, H) is true on the first tick of any
			// of them.
			bool	is_raised	= false;
			Containers.ForEach( c =>
					is_raised	|= c.UpdateEvaluation( on_end_update )
				);
			return is_raised;
		}
	}



	/// NotConnection
	public class Not
		: Condition
	{
		/// 指定したイベント
		public EventContainer Container { get { return _Containers.First(); } }

		/// コンストラクタ
		public
		Not( EventContainer container ) : base( container ) {}

		/// 評価更新に呼び出す処理
		protected override bool
		OnUpdateEvaluation(
			ActionWrapper	on_end_update
		) {
			// Before any raise a leaf is false, so Not(leaf) is true at once and Wait continues
			// without hooking; Not(Not(M)) waits for M, and each further Not flips this again.
			return !Container.UpdateEvaluation( on_end_update );
		}
	}


	/// イベント発生数を記録する
	public class Count
		: Condition
	{
		/// 指定したイベント
		public EventContainer	Container { get { return _Containers.First(); } }
		/// 現在のイベント発生数
		public int				CurrentCount;
		/// イベントが起きるべき回数
		public int				WaitCount;

		/// コンストラクタ
		public
		Count(
			EventContainer	container,
			int				wait_count
		) : base ( container ) {
			// Count(e, 3) turns true on the third raise: each raise latches e, OnUpdateEvaluation
			// counts it and appends e.Reset to on_end_update, and Wait's Call then clears the
			// latch so the next raise is recorded. The reset is deferred so the rest of that pass
			// still sees e as raised. It reads Container.Evaluation without updating it, and a
			// WaitCount of 0 or less is true at once.
			WaitCount	= wait_count;
		}

		/// 評価の初期化
		protected override void OnReset() {
			CurrentCount	= 0;
		}

		/// 評価更新に呼び出す処理
		protected override bool
		OnUpdateEvaluation(
			ActionWrapper	on_end_update
		) {
			// 評価成立していたら何もしない
			if( CurrentCount >= WaitCount ) { return true; }

			// イベントが起きた際の動作
			if( Container.Evaluation ) {
				// 次回評価する際に実行する処理を増やす
				on_end_update.Val	+= Container.Reset;

				// カウントアップし
				CurrentCount++;

				// 評価完了ならtrue
				if( CurrentCount >= WaitCount ) { return true; }
			}
			return false;
		}
	}



	/// ある手順を踏んでからイベント評価を求める
	public class Eval
		: Condition
	{
		/// 指定したイベント
		public EventContainer Container { get { return _Containers.First(); } }
		/// 評価に使う動作
		public Func<bool>	Evaluator {get;set;}

		/// コンストラクタ
		public
		Eval(
			EventContainer	container,
			Func<bool>		evaluator
		) : base( container ) {
			// Evaluator runs on every pass, including the first before any raise; if the child has
			// fired but Evaluator returns false, the child is reset at once, so a new raise is
			// needed before this node can be true.
			Evaluator	= evaluator;
		}

		/// 評価更新に呼び出す処理
		protected override bool
		OnUpdateEvaluation(
			ActionWrapper	on_end_update
		) {
			// コンテナからとった評価値
			bool	first	= Container.Evaluation;
			// 自身特有のハンドラーから得られた評価値
			bool	second	= Evaluator();

			// 評価が成立してコンテナの評価がとれていなかったらリセット
			if( first && !second ) { Container.Reset(); }

			// ANDしたものを返す
			return first & second;
		}
	}
	#endregion


	#region Test

	/// 指定回数評価を待つ
	class Test_EventWaiting
	{
		System.Windows.Forms.Timer	_Timer;

		public void
		Test_WaitUsingYield() {
			Console.WriteLine();
			Console.WriteLine( "------------------------------" );
			Console.WriteLine(
				"Started \"{0}\"",
				MethodInfo.GetCurrentMethod().Name
			);

			// The WinForms timer raises Tick on the thread running its message loop, and the
			// waiter resumes inside that Tick.
			_Timer		= new System.Windows.Forms.Timer();

			_Timer.Interval	= 500;
			_Timer.Enabled	= true;
			_Timer.Tick		+= _Timer_Tick;

			new EventWaiter( _WaitUsingYieldHandler );
		}

		void
		_Timer_Tick(
			object	sender,
			EventArgs	e
		) {
			Console.WriteLine( "Tick of Timer is raised" );
		}

		IEnumerable<bool>
		_WaitUsingYieldHandler( EventWaiter	waiter ) {
			Console.WriteLine( "Test Event class and wait." );
			// i runs 0 to 2, so the handler waits for three ticks with a new Event each time, then
			// three more through Wait(instance, name).
			for( int i = 0; i <= 2; ++i ) {
				Console.WriteLine( "{0}", i );
				yield return waiter.Wait(
					new Event( _Timer, "Tick" )
				);
			}

			Console.WriteLine( "Test Event class and wait with the same instance." );

			Event	timer_tick	= new Event( _Timer, "Tick" );
			for( int i = 0; i <= 2; ++i ) {
				Console.WriteLine( "{0}", i );
				yield return waiter.Wait(
					_Timer, "Tick"
				);
			}

			Console.WriteLine( "Finished single cycle." );
			// Runs inside the sixth Tick, since the notifier resumes the iterator from within the
			// event handler.
			_Timer.Dispose();
		}
	}



	/// AndorOrConnectionで評価を求める
	class Test_AndOrWaiting
	{
		System.Windows.Forms.Timer	_TimerL;
		System.Windows.Forms.Timer	_TimerM;
		System.Windows.Forms.Timer	_TimerH;

		public void
		Test_AndOrConnection() {
			Console.WriteLine();
			Console.WriteLine( "------------------------------" );
			Console.WriteLine(
				"Started \"{0}\"",
				MethodInfo.GetCurrentMethod().Name
			);

			_TimerL		= new System.Windows.Forms.Timer();
			_TimerM		= new System.Windows.Forms.Timer();
			_TimerH		= new System.Windows.Forms.Timer();

			// With intervals of 1100, 550 and 220 ms, each And wait ends on the first L tick after
			// it starts, and each Or wait on the next tick of any timer.
			_TimerL.Interval	= 1100;
			_TimerL.Enabled		= true;
			_TimerL.Tag			= "L";

			_TimerM.Interval	= 550;
			_TimerM.Enabled		= true;
			_TimerM.Tag			= "M";

			_TimerH.Interval	= 220;
			_TimerH.Enabled		= true;
			_TimerH.Tag			= "H";

			_TimerL.Tick		+= _Timers_Tick;
			_TimerM.Tick		+= _Timers_Tick;
			_TimerH.Tick		+= _Timers_Tick;

			new EventWaiter( _AndOrHandler );
		}

		void
		_Timers_Tick(
			object		sender,
			EventArgs	e
		) {
			Console.WriteLine(
				"Tick of Timer({0}) is raised",
				( ( System.Windows.Forms.Timer )sender ).Tag
			);
		}

		IEnumerable<bool>
		_AndOrHandler( EventWaiter	waiter ) {
			Event	timer_tick_L	= new Event( _TimerL, "Tick" );
			Event	timer_tick_M	= new Event( _TimerM, "Tick" );
			Event	timer_tick_H	= new Event( _TimerH, "Tick" );

			Console.WriteLine( "Test (L and M and H) connection." );
			for( int i = 0; i <= 2; ++i ) {
				Console.WriteLine( "{0}", i );
				yield return waiter.Wait(
					new And( timer_tick_L, timer_tick_M, timer_tick_H )
				);
			}

			Console.WriteLine( "Test (L or M or H) connection." );
			for( int i = 0; i <= 2; ++i ) {
				Console.WriteLine( "{0}", i );
				yield return waiter.Wait(
					new Or( timer_tick_L, timer_tick_M, timer_tick_H )
				);
			}

			Console.WriteLine(
				"Test (L and M and H) connection with the same instance."
			);

			// One And instance can be reused because each Wait resets the whole tree and builds
			// fresh raisers.
			And	and_timer_tick_LMH	= new And( timer_tick_L, timer_tick_M, timer_tick_H );
			for( int i = 0; i <= 2; ++i ) {
				Console.WriteLine( "{0}", i );
				yield return waiter.Wait( and_timer_tick_LMH );
			}

			Console.WriteLine( "Test (L or M or H) connection with the same instance." );

			Or	or_timer_tick_LMH	= new Or( timer_tick_L, timer_tick_M, timer_tick_H );
			for( int i = 0; i <= 2; ++i ) {
				Console.WriteLine( "{0}", i );
				yield return waiter.Wait( or_timer_tick_LMH );
			}
			Console.WriteLine( "Finished single cycle." );

			_TimerL.Dispose();
			_TimerM.Dispose();
			_TimerH.Dispose();
		}

		public void
		Test_AdvancedConnection() {
			Console.WriteLine();
			Console.WriteLine( "------------------------------" );
			Console.WriteLine(
				"Started \"{0}\"",
				MethodInfo.GetCurrentMethod().Name
			);

			_TimerL		= new System.Windows.Forms.Timer();
			_TimerM		= new System.Windows.Forms.Timer();
			_TimerH		= new System.Windows.Forms.Timer();

			// With L 660, M 550 and H 440 ms, L and (M or H) holds once L and one of M or H have
			// ticked since the wait began; (L or M) and H once H and one of L or M have.
			_TimerL.Interval	= 660;
			_TimerL.Enabled		= true;
			_TimerL.Tag			= "L";

			_TimerM.Interval	= 550;
			_TimerM.Enabled		= true;
			_TimerM.Tag			= "M";

			_TimerH.Interval	= 440;
			_TimerH.Enabled		= true;
			_TimerH.Tag			= "H";

			_TimerL.Tick		+= _Timers_Tick;
			_TimerM.Tick		+= _Timers_Tick;
			_TimerH.Tick		+= _Timers_Tick;

			new EventWaiter( _AdvancedHandler );
		}

		IEnumerable<bool>
		_AdvancedHandler( EventWaiter	waiter ) {
			Event	timer_tick_L	= new Event( _TimerL, "Tick" );
			Event	timer_tick_M	= new Event( _TimerM, "Tick" );
			Event	timer_tick_H	= new Event( _TimerH, "Tick" );

			Console.WriteLine( "Test advanced connection of (L and (M or H))." );
			And	timer_tick_LMH1	= new And( timer_tick_L, new Or( timer_tick_M, timer_tick_H ) );
			for( int i = 0; i <= 5; ++i ) {
				Console.WriteLine( "{0}", i );
				yield return waiter.Wait( timer_tick_LMH1 );
			}

			Console.WriteLine( "Test advanced connection of ((L or M) and H)." );
			And	timer_tick_LMH2	= new And( new Or( timer_tick_L, timer_tick_M ), timer_tick_H );
			for( int i = 0; i <= 5; ++i ) {
				Console.WriteLine( "{0}", i );
				yield return waiter.Wait( timer_tick_LMH2 );
			}
			Console.WriteLine( "Finished single cycle." );

			_TimerL.Dispose();
			_TimerM.Dispose();
			_TimerH.Dispose();
		}
	}



	/// NotConnectionで評価を求める
	class Test_NotWaiting
	{
		System.Windows.Forms.Timer	_TimerL;
		System.Windows.Forms.Timer	_TimerM;
		System.Windows.Forms.Timer	_TimerH;

		public void
		Test_NotConnection() {
			Console.WriteLine();
			Console.WriteLine( "------------------------------" );
			Console.WriteLine(
				"Started \"{0}\"",
				MethodInfo.GetCurrentMethod().Name
			);

			_TimerM		= new System.Windows.Forms.Timer();

			_TimerM.Interval	= 550;
			_TimerM.Enabled		= true;
			_TimerM.Tag			= "M";

			_TimerM.Tick		+= _Timers_Tick;

			new EventWaiter( _NotHandler );
		}

		void
		_Timers_Tick(
			object		sender,
			EventArgs	e
		) {
			Console.WriteLine(
				"Tick of Timer({0}) is raised",
				( ( System.Windows.Forms.Timer )sender ).Tag
			);
		}

		IEnumerable<bool>
		_NotHandler( EventWaiter	waiter ) {
			Event	timer_tick_M	= new Event( _TimerM, "Tick" );

			Console.WriteLine( "Test (not M) connection." );
			// Not(M) is true before M ticks, so this yield is false and the handler moves straight
			// on; the double Not waits for one M tick, the triple passes at once and the quadruple
			// waits again.
			yield return waiter.Wait(
				new Not( timer_tick_M )
			);

			Console.WriteLine( "Test (not (not M)) connection." );
			yield return waiter.Wait(
				new Not( new Not( timer_tick_M ) )
			);

			Console.WriteLine( "Test (not (not (not M))) connection." );
			yield return waiter.Wait(
				new Not( new Not( new Not( timer_tick_M ) ) )
			);

			Console.WriteLine( "Test (not (not (not (not M)))) connection." );
			yield return waiter.Wait(
				new Not( new Not( new Not( new Not( timer_tick_M ) ) ) )
			);

			Console.WriteLine( "Finished single cycle." );

			_TimerM.Dispose();
		}

		public void
		Test_AdvancedConnection() {
			Console.WriteLine();
			Console.WriteLine( "------------------------------" );
			Console.WriteLine(
				"Started \"{0}\"",
				MethodInfo.GetCurrentMethod().Name
			);

			_TimerL		= new System.Windows.Forms.Timer();
			_TimerM		= new System.Windows.Forms.Timer();
			_TimerH		= new System.Windows.Forms.Timer();

			_TimerL.Interval	= 660;
			_TimerL.Enabled		= true;
			_TimerL.Tag			= "L";

			_TimerM.Interval	= 550;
			_TimerM.Enabled		= true;
			_TimerM.Tag			= "M";

			_TimerH.Interval	= 440;
			_TimerH.Enabled		= true;
			_TimerH.Tag			= "H";

			_TimerL.Tick		+= _Timers_Tick;
			_TimerM.Tick		+= _Timers_Tick;
			_TimerH.Tick		+= _Timers_Tick;

			new EventWaiter( _AdvancedHandler );
		}

		IEnumerable<bool>
		_AdvancedHandler( EventWaiter	waiter ) {
			Event	timer_tick_L	= new Event( _TimerL, "Tick" );
			Event	timer_tick_M	= new Event( _TimerM, "Tick" );
			Event	timer_tick_H	= new Event( _TimerH, "Tick" );

			// True at a pass where L has ticked, or H has ticked while M has not, since the wait
			// began.
			Console.WriteLine( "Test advanced connection of ((H and not M) or L)." );
			Or	timer_tick_LMH1	= new Or(
					new And( timer_tick_H, new Not( timer_tick_M ) ),
					timer_tick_L
				);
			for( int i = 0; i <= 5; ++i ) {
				Console.WriteLine( "{0}", i );
				yield return waiter.Wait( timer_tick_LMH1 );
			}

			// By De Morgan this equals H and M and L, so it waits until all three have ticked
			// since the wait began.
			Console.WriteLine( "Test advanced connection of (not (not H or not M or not L))." );
			Not	timer_tick_LMH2	= new Not(
					new Or(
						new Not( timer_tick_H ),
						new Not( timer_tick_M ),
						new Not( timer_tick_L )
					)
				);
			for( int i = 0; i <= 5; ++i ) {
				Console.WriteLine( "{0}", i );
				yield return waiter.Wait( timer_tick_LMH2 );
			}
			Console.WriteLine( "Finished single cycle." );

			_TimerL.Dispose();
			_TimerM.Dispose();
			_TimerH.Dispose();
		}
	}



	/// キャンセル機能のテスト
	class Test_Canceling
	{
		System.Windows.Forms.Timer	_TimerL;
		System.Windows.Forms.Timer	_TimerH;

		public void
		Test_CancelWait() {
			Console.WriteLine();
			Console.WriteLine( "------------------------------" );
			Console.WriteLine(
				"Started \"{0}\"",
				MethodInfo.GetCurrentMethod().Name
			);

			_TimerL		= new System.Windows.Forms.Timer();
			_TimerH		= new System.Windows.Forms.Timer();

			// L at 2000 ms cancels each wait; H at 500 ms keeps ticking but can never satisfy the
			// conditions below.
			_TimerL.Interval	= 2000;
			_TimerL.Enabled		= true;
			_TimerL.Tag			= "L";

			_TimerH.Interval	= 500;
			_TimerH.Enabled		= true;
			_TimerH.Tag			= "H";

			_TimerL.Tick		+= _Timers_Tick;
			_TimerH.Tick		+= _Timers_Tick;

			EventWaiter	waiter	= new EventWaiter( _CancelWaitHandler );

			// 待機を2秒後にキャンセルする
			_TimerL.Tick		+= ( _s, _e ) => {
				Console.WriteLine( "Cancel waiting." );
				// Resumes the handler at its next step; after the fourth cancel it ends, Finally
				// disposes H and IsFinished lets L be disposed here.
				waiter.CancelWait();
				if( waiter.IsFinished ) { _TimerL.Dispose(); }
			};
		}

		void
		_Timers_Tick(
			object		sender,
			EventArgs	e
		) {
			Console.WriteLine(
				"Tick of Timer({0}) is raised",
				( ( System.Windows.Forms.Timer )sender ).Tag
			);
		}

		IEnumerable<bool>
		_CancelWaitHandler( EventWaiter	waiter ) {
			Event	timer_tick_H	= new Event( _TimerH, "Tick" );
			// Subscribed when the constructor first runs the iterator, so Finally is in place
			// before any cancel.
			waiter.Finally	+= ( _s, _e ) => {
				_TimerH.Dispose();
			};

			Console.WriteLine( "Test (H and not H) connection. (infinite waiting)" );
			// One Event is used for both leaves, so they read the same latch and H and not H is
			// never true.
			yield return waiter.Wait(
				new And( timer_tick_H, new Not( timer_tick_H ) )
			);

			Console.WriteLine( "Test (not H and H) connection. (infinite waiting)" );
			yield return waiter.Wait(
				new And( new Not( timer_tick_H ), timer_tick_H )
			);

			Console.WriteLine( "Test (H and not H) connection creating Event each time. (infinite waiting)" );
			// Separate Event objects still share one raiser through the EventList key, so this
			// never becomes true either.
			yield return waiter.Wait(
				new And(
					new Event( _TimerH, "Tick" ),
					new Not( new Event( _TimerH, "Tick" ) )
				)
			);

			Console.WriteLine( "Test (not H and H) connection creating Event each time. (infinite waiting)" );
			yield return waiter.Wait(
				new And(
					new Not( new Event( _TimerH, "Tick" ) ),
					new Event( _TimerH, "Tick" )
				)
			);

			Console.WriteLine( "Finished single cycle." );
		}

		public void
		Test_CancelFunc() {
			Console.WriteLine();
			Console.WriteLine( "------------------------------" );
			Console.WriteLine(
				"Started \"{0}\"",
				MethodInfo.GetCurrentMethod().Name
			);

			_TimerL		= new System.Windows.Forms.Timer();
			_TimerH		= new System.Windows.Forms.Timer();

			_TimerL.Interval	= 2000;
			_TimerL.Enabled		= true;
			_TimerL.Tag			= "L";

			_TimerH.Interval	= 500;
			_TimerH.Enabled		= true;
			_TimerH.Tag			= "H";

			_TimerL.Tick		+= _Timers_Tick;
			_TimerH.Tick		+= _Timers_Tick;

			EventWaiter	waiter	= new EventWaiter( _CancelFuncHandler );

			// 待機を2秒後にキャンセルする
			_TimerL.Tick		+= ( _s, _e ) => {
				Console.WriteLine( "Cancel enumerator action." );
				// Unhooks H and finalizes without resuming, so the endless loop stops and Finally
				// disposes H.
				waiter.CancelFunc();
				_TimerL.Dispose();
			};
		}

		IEnumerable<bool>
		_CancelFuncHandler( EventWaiter	waiter ) {
			Event	timer_tick_H	= new Event( _TimerH, "Tick" );
			waiter.Finally	+= ( _s, _e ) => {
				_TimerH.Dispose();
			};

			// Each H tick resumes the loop and starts a new wait; only CancelFunc ends it.
			while( true ) {
				Console.WriteLine( "Test (H) waiting." );
				yield return waiter.Wait( timer_tick_H );
			}
		}
	}
	#endregion // Test
}
