/*
 * Declares a loading indicator that is shown with a message, optionally cancellable, and hidden
 * later.
 */
using System;

namespace BusinessNameGenerator.Core.Services
{
    public interface ILoaderService
    {
        EventHandler CancelEvent { get; set; }

        void Show(string text, bool isCancellable = false);

        void Hide();
    }
}
