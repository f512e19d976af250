/*
 * Runs a linked list of commands. In each Update it calls Execute, and when a command returns true
 * its result children are spliced in its place and it is removed. In sequential mode only the
 * first command runs per Update, so children run before anything that was queued after their
 * parent. Update returns true once the list is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommandManager
{
	//--------------------------------------------------------------------
	#region Public methods

	public CommandManager(bool p_Sequential) 
	{
		m_IsSequential = p_Sequential;
	}

	#endregion

	//--------------------------------------------------------------------
	#region Helper methods

	void DebugLog(string p_Message)
	{
		if(m_DebugTrace)
		{
			Debug.Log(p_Message);
		}
	}

	#endregion

	//--------------------------------------------------------------------
	#region Public methods

	public bool Update()
	{
		var node = m_Commands.First;

		while (node != null)
		{
			if(node.Value.Execute())
			{
				var currNode = node;

				if(currNode.Value.ResultChildCommands != null)
				{
					// Children are walked from last to first and each is inserted before the
					// previous insert, so they keep their order. Example: parent P with children A
					// and B, ahead of X, gives A, B, P, X; then P is removed and node points at A.
					for(var childNode = currNode.Value.ResultChildCommands.Last; childNode != null; childNode = childNode.Previous) 
					{
						LinkedListNode<Command> currChildNode = new LinkedListNode<Command>(childNode.Value);
					
						currChildNode.Value.OnPushCommand();

						m_Commands.AddBefore(node, currChildNode);

						node = currChildNode;
					}
				}

				// With no children inserted, the loop moves on past the finished command.
				// Otherwise it restarts at the first child, so in non-sequential mode the children
				// also execute in this same Update.
				if(node == currNode) 
				{
					node = node.Next;
				}

				m_Commands.Remove(currNode);

				TraceStack();

				currNode.Value.OnPopCommand();
			}
			else 
			{
				node = node.Next;
			}

			// Sequential mode stops after one Execute call per Update, whether or not that command
			// finished.
			if(m_IsSequential) 
			{
				break;
			}
		}

		return m_Commands.Count == 0;
	}

	public Command AddCommand(Command p_Command)
	{
		p_Command.OnPushCommand();

		m_Commands.AddLast(p_Command);

		TraceStack();
	
		return p_Command;
	}

	public Command AddCommandFirst(Command p_Command)
	{
		p_Command.OnPushCommand();
		
		m_Commands.AddFirst(p_Command);
		
		TraceStack();
		
		return p_Command;
	}

	/// <summary>
	/// Clears the list without calling OnPopCommand on the removed commands.
	/// </summary>
	public void ClearCommands()
	{
		m_Commands.Clear();
	}

	public void TraceStack()
	{
		if(m_DebugTrace)
		{
			string output = "New command stack :\n\n";
			foreach (var currCommand in m_Commands)
			{
				output += (currCommand.GetType().ToString() + "\n");
			}
			DebugLog(output);
		}
	}
	
	#endregion

	//--------------------------------------------------------------------
	#region Getters

	public LinkedList<Command> Commands
	{
		get { return m_Commands; }
	}

	#endregion
	//--------------------------------------------------------------------

	private bool							m_IsSequential;
	private LinkedList<Command>				m_Commands				= new LinkedList<Command>();
	private bool							m_DebugTrace			= true;
}
