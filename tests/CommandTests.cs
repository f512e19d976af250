/*
 * Drives the command classes directly: a CommandManager runs its added commands on Update and
 * returns true once its queue is empty, and a finished command's success or failed children run
 * after it. The two subclasses below let each test choose when a step finishes and what a
 * condition returns.
 */
using System;
using System.Threading;
using Xunit;

public class CommandTests
{
	class AsyncStep : CommandAsync
	{
		public bool? m_FinishWith;
		protected override bool Update()
		{
			// Until the test sets a result the step stays unfinished.
			if ( m_FinishWith.HasValue ) { Finish( m_FinishWith.Value ); }
			return false;
		}
	}

	class Condition : CommandCondition
	{
		public bool m_Pass, m_EndDone;
		public Condition( bool p_Persistent ) : base( p_Persistent ) { }
		public override bool EvaluateCondition() { return m_Pass; }
		public override bool End() { return m_EndDone; }
	}

	static CommandManager Queue( bool p_Sequential, Action<string> p_Run )
	{
		CommandManager manager = new CommandManager( p_Sequential );
		// B is A's success child, so it runs only after A finishes.
		manager.AddCommand( new CommandSimpleDelegate( () => p_Run( "A" ) ) ).AddSuccessCommand( new CommandSimpleDelegate( () => p_Run( "B" ) ) );
		manager.AddCommand( new CommandSimpleDelegate( () => p_Run( "C" ) ) );
		return manager;
	}

	[Fact]
	public void SequentialRunsOneCommandPerUpdateAndAFinishedCommandsChildNext()
	{
		string run = "";
		CommandManager manager = Queue( true, p => run += p );
		// Sequential mode runs one command per Update, A then its child B then C, and only the
		// third Update reports done.
		Assert.False( manager.Update() );
		Assert.Equal( "A", run );
		Assert.False( manager.Update() );
		Assert.Equal( "AB", run );
		Assert.True( manager.Update() );
		Assert.Equal( "ABC", run );
	}

	[Fact]
	public void ParallelRunsChildrenInTheSamePass()
	{
		string run = "";
		CommandManager manager = Queue( false, p => run += p );
		// A command with a null delegate is added too, and the pass still completes.
		manager.AddCommand( new CommandSimpleDelegate( null ) );
		Assert.True( manager.Update() );
		Assert.Equal( "ABC", run );
	}

	[Fact]
	public void FinishPicksTheSuccessOrFailedChildren()
	{
		foreach ( bool success in new[] { true, false } )
		{
			string run = "";
			AsyncStep step = new AsyncStep();
			step.AddSuccessCommand( new CommandSimpleDelegate( () => run += "S" ) );
			step.AddFailedCommand( new CommandSimpleDelegate( () => run += "F" ) );
			CommandManager manager = new CommandManager( false );
			manager.AddCommand( step );
			Assert.False( manager.Update() );
			Assert.True( step.IsStarted );
			step.m_FinishWith = success;
			// This Update finishes the step; the next runs the chosen child and empties the queue.
			Assert.False( manager.Update() );
			Assert.True( manager.Update() );
			Assert.Equal( success ? "S" : "F", run );

			// Pushed again, the same instance starts over.
			step.m_FinishWith = null;
			manager.AddCommand( step );
			Assert.False( step.IsFinished );
		}
	}

	[Fact]
	public void ConditionPersistentIsEvaluatedUntilEndSucceeds()
	{
		foreach ( bool persistent in new[] { false, true } )
		{
			Condition condition = new Condition( persistent ) { m_Pass = true };
			// Passing while End is not done leaves the condition unfinished.
			Assert.False( condition.Execute() );
			condition.m_Pass = false;
			condition.m_EndDone = true;
			// Once passed, a non-persistent condition is not asked again; a persistent one drops back.
			Assert.Equal( !persistent, condition.Execute() );
		}
	}

	[Fact]
	public void WaitTimeFinishesOnRealTime()
	{
		CommandManager manager = new CommandManager( true );
		manager.AddCommand( new CommandWaitTime( 0.05f ) );
		Assert.False( manager.Update() );
		// The wait reads real time, so the test sleeps past 0.05 s rather than setting Time.
		Thread.Sleep( 80 );
		Assert.True( manager.Update() );
	}

	[Fact]
	public void TimerWaitsAtLeastItsRefreshTimeAndRestartsOnAHit()
	{
		CustomTimer timer = new CustomTimer( 0f );
		timer.minimalRefreshTime = 0.05f;
		timer.Reset();
		Assert.False( timer.UpdateTimer() );
		Thread.Sleep( 80 );
		Assert.True( timer.UpdateTimer() );
		// The hit restarts the wait, so an immediate second check is false.
		Assert.False( timer.UpdateTimer() );
	}
}
