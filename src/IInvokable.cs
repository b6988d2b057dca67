/// <summary>
/// Internal contract for an object that runs one parameterless action.
/// </summary>
internal interface IInvokable
{
	void Invoke();
}
