/*
 * View subclass whose constructor, validation hook and enable and disable hooks add no behavior of
 * their own.
 */
using Hello.Validation;
using CalmefenSequences;

public class CoverUpView : View
{
	private CalmefenSequence _sequence;


    public CoverUpView() : base()
    {
    }

	protected override void OnValidateGUIElement(ValidationResultHandler pResultHandler)
	{
		
	}

	protected override void OnViewEnabled()
	{
	}

	protected override void OnViewDisabled()
	{
	}
}
