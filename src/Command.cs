/*
 * Base for commands run by CommandManager. Execute returns true when the command is done, and the
 * manager then splices in either the success or the failure child list, according to m_ResultType.
 * OnPushCommand resets the result to Success each time a command is queued, so a subclass must set
 * Failed during execution to take the failure branch.
 */
using System.Collections.Generic;

public abstract class Command
{
	//--------------------------------------------------------------------
	#region Internal methods

	internal virtual void OnPushCommand()
	{
		m_ResultType = ResultType.Success;

		UnityEngine.Debug.Log("COMMAND : " + GetType().FullName + " pushed");
	}

	internal virtual void OnPopCommand()
	{
		UnityEngine.Debug.Log("COMMAND : " + GetType().FullName + " popped");
	}

	#endregion

	//--------------------------------------------------------------------
	#region Public methods

	public abstract bool Execute();

	/// <summary>
	/// Returns the added child so calls can be chained to build a tree. The same instance may sit
	/// in several lists and is re-pushed, with its state reset, each time it is spliced in.
	/// </summary>
	public Command AddSuccessCommand(Command p_Command)
	{
		m_SuccessChildCommands.AddLast(p_Command);

		return p_Command;
	}

	public Command AddFailedCommand(Command p_Command)
	{
		m_FailedChildCommands.AddLast(p_Command);

		return p_Command;
	}

	#endregion
	//--------------------------------------------------------------------
	#region Getter / Setter

	public LinkedList<Command> SuccessChildCommands
	{
		get { return m_SuccessChildCommands; }
		set { m_SuccessChildCommands = value; }
	}

	public LinkedList<Command> FailedChildCommands
	{
		get { return m_FailedChildCommands; }
		set { m_FailedChildCommands = value; }
	}

	/// <summary>
	/// Read by CommandManager once Execute returns true; it is null only for a result value outside
	/// the two enum members.
	/// </summary>
	public LinkedList<Command> ResultChildCommands
	{
		get
		{
			switch(m_ResultType)
			{
			case ResultType.Success:
				return m_SuccessChildCommands;
				
			case ResultType.Failed:
				return m_FailedChildCommands;

			default :
				return null;
			}
		}
	}

	#endregion
	//--------------------------------------------------------------------

	protected enum ResultType { Success, Failed }

	protected ResultType m_ResultType;

	private LinkedList<Command>				m_SuccessChildCommands	= new LinkedList<Command>();
	private LinkedList<Command>				m_FailedChildCommands	= new LinkedList<Command>();
}
