/// <summary>
/// Command that calls Start once and then Update on each Execute until Finish is called. Finish
/// also chooses the success or failure branch. If Start returns false, it is retried on the next
/// Execute.
/// </summary>
public class CommandAsync : Command
{
	//--------------------------------------------------------------------
	#region Internal methods

	internal override void OnPushCommand()
	{
		base.OnPushCommand();

		// Reset on each push so a reused instance starts over.
		m_Started = false;
		m_Finished = false;
	}

	#endregion

	//--------------------------------------------------------------------
	#region Public methods

	public override bool Execute()
	{
		if(!m_Started)
		{     
			m_Started = Start();
		}
		
		// Checked before Update, so a command finished inside Start or from outside completes
		// without a further Update call.
		if(m_Finished)
		{
			return true;
		}

		if(m_Started)
		{
			return Update();
		}

		return false;
	}

	public virtual void Finish(bool p_Success = true)
	{
		m_Finished = true;
		m_ResultType = p_Success ? ResultType.Success : ResultType.Failed;
	}

	protected virtual bool Start()
	{
		return true;
	}

	protected virtual bool Update()
	{
		return false;
	}

	#endregion

	//--------------------------------------------------------------------
	#region Getter / Setter

	public bool IsStarted
	{
		get { return m_Started; }
	}

	public bool IsFinished
	{
		get { return m_Finished; }
	}

	#endregion
	//--------------------------------------------------------------------

	private bool						   m_Started				= false;
	private bool						   m_Finished				= false;
}
