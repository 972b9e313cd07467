/*
 * Wraps the system clipboard. Writes go through the dispatcher queue of the creating thread. Reads
 * run on a dedicated STA thread that blocks on the async read and hands the result back through a
 * TaskCompletionSource.
 */
using System.Threading.Tasks;

using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;

using CommunityToolkit.WinUI;

using Windows.ApplicationModel.DataTransfer;

using WinClient.Core.Contracts.Services;

namespace WinClient.Presentation.Services;


public class ClipboardService : IClipboardService
{
	/// <summary>
	/// Captured at construction, so the service must be created on a thread that has a dispatcher
	/// queue.
	/// </summary>
	private readonly DispatcherQueue dispatcherQueue = DispatcherQueue.GetForCurrentThread();

	public bool ContainsText() => Clipboard.GetContent().Contains(StandardDataFormats.Text);

	public Task SetTextAsync(string text) => dispatcherQueue.EnqueueAsync(() =>
	{
		var content = new DataPackage { RequestedOperation = DataPackageOperation.Copy };
		content.SetText(text);
		Clipboard.SetContent(content);
	});

	public Task<string> GetTextAsync()
	{
		var tcs = new TaskCompletionSource<string>();
		var thread = new Thread(() =>
		{
			try
			{
				tcs.SetResult(Clipboard.GetContent().GetTextAsync().AsTask().Result);
			}
			catch (Exception ex)
			{
				tcs.SetException(ex);
			}
		});
		// Clipboard access needs an STA thread. Any read failure surfaces as an exception on the
		// returned task.
		thread.SetApartmentState(ApartmentState.STA);
		thread.Start();
		return tcs.Task;
	}

	public async Task<string[]> GetTextLinesAsync()
	{
		var text = await GetTextAsync().ConfigureAwait(false);
		// Splits on Environment.NewLine and keeps empty entries. Example: "a\r\n\r\nb" gives "a",
		// "" and "b".
		return text.Split(Environment.NewLine, StringSplitOptions.None);
	}
}
