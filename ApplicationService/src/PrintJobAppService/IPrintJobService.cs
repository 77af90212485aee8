namespace ApplicationService.PrintJobAppService
{
    /// <summary>
    /// Polls for print jobs until stopped.
    /// </summary>
    public interface IPrintJobService
    {
        event PrintJobService.OnSavedFile_ OnSavedFile;
        void StartJob(object state);
        void Start();
        void Stop();
    }
}
