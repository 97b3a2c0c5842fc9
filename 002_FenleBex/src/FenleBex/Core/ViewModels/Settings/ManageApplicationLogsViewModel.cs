/*
 * Lists the app's log files from the "logs" folder under the app data directory and lets the user
 * act on one at a time. OnReloadDataSource builds one SimpleTextAdapter per file, and
 * ManageLogFileCommand takes a tapped entry and treats its Title as the file's full path. An
 * action sheet then routes to viewing, emailing or deleting that file. A delete tears down and
 * restarts Serilog logging, then reloads the list so the removed file disappears.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;

#region Imports


using System;
// For more information see: http://aka.ms/SQLite
using SQLite;

using MvvmCross;
using MvvmCross.ViewModels;
using MvvmCross.Commands;

using Serilog;

using Acr;
using Acr.UserDialogs;

using FenleBex.Core.Services.Interfaces;
using FenleBex.Core.Adapters;
using Xamarin.Essentials;
using Xamarin.Forms;
using FenleBex.Core.FileUpload;

#endregion

namespace FenleBex.Core.ViewModels.Settings
{
    public class ManageApplicationLogsViewModel : BaseListViewModel<SimpleTextAdapter>
    {
        /// <summary>
        /// Used only after a delete, to rebuild logging once the current logger has been closed.
        /// </summary>
        IPlatformService platformService;
        ISettingsService settingsService;

        /// <summary>
        /// The command parameter's Title must be a full file path, because it is passed unchanged
        /// to the viewer, the email attachment and File.Delete.
        /// </summary>
        public IMvxAsyncCommand<SimpleTextAdapter> ManageLogFileCommand { get; private set; }

        public ManageApplicationLogsViewModel(IPlatformService platformService, ISettingsService settingsService) : base()
        {
            this.platformService = platformService;
            this.settingsService = settingsService;

            DataSourceReloadInterval = TimeSpan.FromSeconds(0);

            this.ManageLogFileCommand = new MvxAsyncCommand<SimpleTextAdapter>(async (b) =>
            {
                // The action sheet offers only three labels, and its result is matched against
                // them as literal strings. A cancel matches none of the branches below, so nothing
                // further happens. ConfigureAwait(true) keeps the continuation on the UI context,
                // which the next dialog or navigation needs.
                string selection = await UserDialogs.ActionSheetAsync(
                    b.Title,
                    "Cancel",
                    null,
                    null,
                    new string[] { "View Logs", "Email Logs", "Delete Logs" }

                ).ConfigureAwait(true);
                Log.Logger.Information("ManageApplicationsLogs - Selection = " + selection);

                if (selection == "View Logs")
                {
                    Log.Logger.Information("ManageApplicationsLogs - Viewing File = " + b.Title);

                    // On iOS the path goes to WebViewViewModel through navigation. Other platforms
                    // hand the file to the system through Launcher with a ReadOnlyFile.
                    if (Device.RuntimePlatform == Device.iOS) //On iOS show a preview
                    {
                        await this.NavigationService.Navigate<WebViewViewModel, string>(b.Title).ConfigureAwait(false);
                    }

                    else //On Android (or other) use a native intent to view the file
                    {
                        await Launcher.OpenAsync(new OpenFileRequest
                        {
                            File = new ReadOnlyFile(b.Title)
                        }).ConfigureAwait(false);
                    }
                }

                else if (selection == "Email Logs")
                {
                    // The user can type any address here, and the typed text is put straight into
                    // the message's To list.
                    var promptResult = await UserDialogs.PromptAsync(new PromptConfig
                    {
                        Title = "Email Support Author",
                        Message = "Please specify the email you'd like the logs emailed to.  " + 
                        "We recommend sending the logs to yourself so you can attach/forward easily to customer service",
                        Placeholder = "Email"
                    }).ConfigureAwait(true);

                    // If the prompt is cancelled, Ok is false and no email composer opens.
                    if (promptResult.Ok)
                    {
                        // The log file is attached by its path, and the message body is left
                        // empty.
                        await Xamarin.Essentials.Email.ComposeAsync(new Xamarin.Essentials.EmailMessage
                        {
                            Subject = "Application Logs",
                            Body = "",
                            To = { promptResult.Value },

                            Attachments =  
                            {
                                new EmailAttachment(b.Title)
                            }
                        }).ConfigureAwait(false);
                    }
                }

                else if (selection == "Delete Logs")
                {
                    bool confirm = await UserDialogs.ConfirmAsync(
                        "This will delete the selected log file",
                        "Warning!",
                        "Yes Delete",
                        "Cancel"
                    ).ConfigureAwait(true);

                    if (confirm)
                    {
                        File.Delete(b.Title);

                        //Need to release file before restarting logging service
                        Log.CloseAndFlush();

                        // Serilog's CloseAndFlush replaces Log.Logger with a silent logger.
                        // Without this call, later Log calls in the app would be dropped.
                        this.platformService.SetupLogging();

                        //The list will have changed being refresehd here as the file will be deleted
                        this.ReloadDataSource();
                    }
                }

                else if (selection == "Upload To Server") //Generally used for debugging; support should typically only be using the email functionality
                {
                    using (var cts = new CancellationTokenSource())
                    {
                        var loadingIndicator = UserDialogs.Progress(
                            "Uploading to server", 
                            delegate() { cts.Cancel(); }, 
                            "Cancel", 
                            true, 
                            null
                        );

                        try
                        {
                            var file = await Task.Run(() => { return File.ReadAllBytes(b.Title); }, cts.Token).ConfigureAwait(true);

                            loadingIndicator.PercentComplete = 50;

                            string postURI = "logs.php";

                            if(settingsService.UserLicensedDeviceID != null)
                            {
                                postURI += "?user=" + settingsService.UserLicensedDeviceID;
                            }

                            await FileUploader.PostFile(postURI, file, cts.Token).ConfigureAwait(true);

                            loadingIndicator.PercentComplete = 100;
                        }

                        finally
                        {
                            loadingIndicator.Dispose();
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Directory.GetFiles throws if the logs folder does not exist. The returned sequence is
        /// lazy, so the Select and File.GetCreationTime run only when the caller enumerates it.
        /// </summary>
        protected override IEnumerable<SimpleTextAdapter> OnReloadDataSource()
        {
            string[] files = Directory.GetFiles(Path.Combine(FileSystem.AppDataDirectory, "logs"));

            return files?.Select
            (
                filePath =>
                {
                    string title = Path.GetFileName(filePath);

                    // GetCreationTime returns local time, so the label shows the device's local
                    // clock rather than UTC.
                    DateTime created = File.GetCreationTime(filePath);

                    // The full path is passed to the adapter along with a display label. For
                    // example, ".../logs/app.txt" is labelled "app.txt - Created " followed by the
                    // time in yyyy-MM-dd HH:mm form.
                    return new SimpleTextAdapter(filePath, title + " - Created " + created.ToString("yyyy-MM-dd HH:mm"));
                }
            );
        }
    }
}
