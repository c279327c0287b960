/*
 * Contract for a progress display: set an item count, start, report the current item, poll for a
 * stop request, then stop, hide or close.
 */
namespace EvtaDor.DialogsSimple
{
    public interface IUseProgressActivity
    {

        void Items(uint items);
        void Start();
        void Stop();
        bool ItemActual(uint item);
        bool StopSignal { get; }
        void Hide();
        void Close();

    }
}
