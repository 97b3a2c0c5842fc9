// Stand-in for Acr.UserDialogs: each dialog is printed on DialogConsole.Out as one line and answered by one
// line read from DialogConsole.In; when the input has ended (null) the dialog counts as cancelled.
//   [ALERT] title: message [Ok]                    AlertAsync waits for one line (any text); Alert only prints
//   [CONFIRM] title: message [Ok/Cancel] (y/n)     y, yes or the ok text -> true; n, no, the cancel text or end -> false
//   [ACTIONS] title: 1) A 2) B 3) Destructive 0) Cancel   a number or a button's text -> that button; end -> cancel
//   [PROMPT] title: message (placeholder) [Ok/Cancel]     the line is the text (Ok); end -> cancelled
//   [LOADING] title / [LOADING] done
//   [PROGRESS] title 50% / [PROGRESS] title closed
// A title left null is not printed; an answer that is not understood prints the question again.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public class ConsoleUserDialogs : IUserDialogs
    {
        bool loading;

        static string Head(string kind, string title, string message)
        {
            var text = "[" + kind + "]";
            if (!string.IsNullOrEmpty(title))
                text += " " + title + ":";
            if (!string.IsNullOrEmpty(message))
                text += " " + message;
            return text;
        }

        public IDisposable Alert(string message, string title = null, string okText = null)
        {
            DialogConsole.WriteLine(Head("ALERT", title, message) + " [" + (okText ?? AlertConfig.DefaultOkText) + "]");
            // Disposing this does nothing here. In Acr.UserDialogs the returned handle closes the
            // alert.
            return new Closer(null);
        }

        public Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null) =>
            AlertAsync(new AlertConfig { Message = message, Title = title, OkText = okText ?? AlertConfig.DefaultOkText }, cancelToken);

        public Task AlertAsync(AlertConfig config, CancellationToken? cancelToken = null)
        {
            // The token is checked only before the dialog is shown, so cancelling it later has no
            // effect here. The library closes an open dialog when its token is cancelled.
            cancelToken?.ThrowIfCancellationRequested();
            DialogConsole.Ask(Head("ALERT", config.Title, config.Message) + " [" + config.OkText + "]");
            return Task.CompletedTask;
        }

        public Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null) =>
            ConfirmAsync(new ConfirmConfig
            {
                Message = message,
                Title = title,
                OkText = okText ?? ConfirmConfig.DefaultOkText,
                CancelText = cancelText ?? ConfirmConfig.DefaultCancelText
            }, cancelToken);

        public Task<bool> ConfirmAsync(ConfirmConfig config, CancellationToken? cancelToken = null)
        {
            cancelToken?.ThrowIfCancellationRequested();
            var question = Head("CONFIRM", config.Title, config.Message) + " [" + config.OkText + "/" + config.CancelText + "] (y/n)";
            while (true)
            {
                var answer = DialogConsole.Ask(question)?.Trim();
                if (answer == null)
                    return Task.FromResult(false);
                if (Is(answer, "y") || Is(answer, "yes") || Is(answer, config.OkText))
                    return Task.FromResult(true);
                if (Is(answer, "n") || Is(answer, "no") || Is(answer, config.CancelText))
                    return Task.FromResult(false);
            }
        }

        // Returns the text of the chosen button, the cancel text when cancelled, as the real dialog does.
        public Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons)
        {
            cancelToken?.ThrowIfCancellationRequested();
            var choices = new List<string>(buttons ?? new string[0]);
            if (destructive != null)
                choices.Add(destructive);

            var question = Head("ACTIONS", title, null);
            for (int i = 0; i < choices.Count; i++)
                question += " " + (i + 1) + ") " + choices[i];
            if (cancel != null)
                question += " 0) " + cancel;

            while (true)
            {
                var answer = DialogConsole.Ask(question)?.Trim();
                if (answer == null)
                    return Task.FromResult(cancel);
                if (int.TryParse(answer, out int n))
                {
                    if (n == 0 && cancel != null)
                        return Task.FromResult(cancel);
                    if (n >= 1 && n <= choices.Count)
                        return Task.FromResult(choices[n - 1]);
                }
                var named = choices.FirstOrDefault(c => Is(answer, c));
                if (named != null)
                    return Task.FromResult(named);
                if (cancel != null && Is(answer, cancel))
                    return Task.FromResult(cancel);
            }
        }

        public Task<PromptResult> PromptAsync(string message, string title = null, string okText = null, string cancelText = null, string placeholder = "", InputType inputType = InputType.Default, CancellationToken? cancelToken = null) =>
            PromptAsync(new PromptConfig
            {
                Message = message,
                Title = title,
                OkText = okText ?? PromptConfig.DefaultOkText,
                CancelText = cancelText ?? PromptConfig.DefaultCancelText,
                Placeholder = placeholder,
                InputType = inputType
            }, cancelToken);

        public Task<PromptResult> PromptAsync(PromptConfig config, CancellationToken? cancelToken = null)
        {
            cancelToken?.ThrowIfCancellationRequested();
            var question = Head("PROMPT", config.Title, config.Message);
            if (!string.IsNullOrEmpty(config.Placeholder))
                question += " (" + config.Placeholder + ")";
            question += " [" + config.OkText + "/" + config.CancelText + "]";

            var answer = DialogConsole.Ask(question);
            return Task.FromResult(answer == null ? new PromptResult(false, "") : new PromptResult(true, answer));
        }

        public void ShowLoading(string title = null, MaskType? maskType = null)
        {
            loading = true;
            DialogConsole.WriteLine("[LOADING] " + (title ?? "Loading"));
        }

        public void HideLoading()
        {
            if (!loading)
                return;
            loading = false;
            DialogConsole.WriteLine("[LOADING] done");
        }

        /// <summary>
        /// onCancel and cancelText are ignored, so no cancel choice is offered. The library's
        /// progress dialog shows a cancel button that calls onCancel.
        /// </summary>
        public IProgressDialog Progress(string title = null, Action onCancel = null, string cancelText = null, bool show = true, MaskType? maskType = null)
        {
            var dialog = new ConsoleProgressDialog { Title = title };
            if (show)
                dialog.Show();
            return dialog;
        }

        static bool Is(string answer, string text) =>
            text != null && string.Equals(answer, text.Trim(), StringComparison.OrdinalIgnoreCase);

        sealed class Closer : IDisposable
        {
            readonly Action close;

            public Closer(Action close)
            {
                this.close = close;
            }

            public void Dispose() => close?.Invoke();
        }
    }

    // Prints its title and percentage whenever either changes while it is shown.
    public class ConsoleProgressDialog : IProgressDialog
    {
        string title;
        int percentComplete;

        public string Title
        {
            get => title;
            set
            {
                title = value;
                Print();
            }
        }

        public int PercentComplete
        {
            get => percentComplete;
            set
            {
                percentComplete = Math.Max(0, Math.Min(100, value));
                Print();
            }
        }

        public bool IsShowing { get; private set; }

        public void Show()
        {
            if (IsShowing)
                return;
            IsShowing = true;
            Print();
        }

        public void Hide()
        {
            if (!IsShowing)
                return;
            IsShowing = false;
            DialogConsole.WriteLine("[PROGRESS] " + Name + " closed");
        }

        public void Dispose() => Hide();

        string Name => string.IsNullOrEmpty(title) ? "Progress" : title;

        void Print()
        {
            if (IsShowing)
                DialogConsole.WriteLine("[PROGRESS] " + Name + " " + percentComplete + "%");
        }
    }
}
