/// <summary>
/// Command that completes once EvaluateCondition passes and End returns true. A non-persistent
/// condition latches after its first pass, so only End is retried; a persistent one is re-evaluated
/// on every Execute.
/// </summary>
public abstract class CommandCondition : Command
{
	//--------------------------------------------------------------------

	public CommandCondition(bool p_ConditionIsPersistent)
	{
		m_ConditionIsPersistent = p_ConditionIsPersistent;
	}

	//--------------------------------------------------------------------
	#region Public methods

	public override bool Execute()
	{
		if(m_ConditionIsPersistent || !m_ConditionPassed)
		{
			m_ConditionPassed = EvaluateCondition();
		}
		
		if(m_ConditionPassed) 
		{
			return End();
		}

		return false;
	}
	
	public virtual bool End()
	{
		return true;
	}

	public abstract bool EvaluateCondition();

	#endregion
	//--------------------------------------------------------------------

	protected bool m_ConditionIsPersistent;
	protected bool m_ConditionPassed;
}
