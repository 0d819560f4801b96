namespace Daughters
{
	/// <summary>
	/// Work done behind the loading indicator: Process starts it, isDone tells when it has ended.
	/// </summary>
	public interface ILoadingIndicatorCommand
	{
		bool isDone { get; }

		void Process();
	}
}
