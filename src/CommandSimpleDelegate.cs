/*
 * Command that invokes its delegate and completes on the first Execute.
 */
using System;
using UnityEngine;

public class CommandSimpleDelegate : Command
{
	public CommandSimpleDelegate(Action p_Delegate)
	{
		m_Delegate += p_Delegate;
	}

	public override bool Execute() 
	{
		if(m_Delegate != null)
		{
			m_Delegate();
		}	
		
		return true;
	}

	private Action						m_Delegate				= null;
}
