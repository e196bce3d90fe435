/*
 * Stand-in for the maker's MVShared.Model (not served by any registry): the application model
 * interface that the program which loads the wizard implements, and the InPix reporting queue,
 * which records each request it is given (the reporting server is not part of this project).
 */
using System.Collections.Concurrent;
using System.Windows;
using Fendavel.MInfraIS2.Info;
using MCommon;
using MVShared.Model.VReporting;

namespace MVShared.Model
{
    public interface ITAHMAppModelMain
    {
        string GetErrorAssistentErrorLogPath();
        IInPixReporting GetIInPixReporting();
        MInfraISClientInfoMain GetMInfraISClientInfoMain();
        MInfraISClientInfoCBImpl GetMInfraISClientInfoCBImpl();
        ModelMain GetModelMain();
        MessageBoxResult MessageBox(Window owner, string title, string text, MessageBoxButton button, MessageBoxImage image);
    }
}

namespace MVShared.Model.VReporting
{
    public interface IInPixReporting
    {
        void EnqueueInPixFollowRedirects(string url, string tag);
    }

    public class InPixReporting : IInPixReporting
    {
        public ConcurrentQueue<string[]> Queue { get; } = new ConcurrentQueue<string[]>();

        public void EnqueueInPixFollowRedirects(string url, string tag)
        {
            Queue.Enqueue(new[] { url, tag });
        }
    }
}
