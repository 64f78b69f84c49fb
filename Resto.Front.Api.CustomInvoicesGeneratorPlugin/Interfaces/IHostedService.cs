namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Interfaces
{
    /// <summary>
    /// A service the container starts once it is built and stops when it is disposed.
    /// </summary>
    internal interface IHostedService
    {
        void Start();

        void Stop();
    }
}
