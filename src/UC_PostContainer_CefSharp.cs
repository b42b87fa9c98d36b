/*
 * Drives an embedded Chromium browser through the craigslist posting pages for one vehicle and one
 * account. Each time a page finishes loading, the control reads the page title and body through
 * JavaScript and classifies the page with DetectPage. A matching handler then fills fields or
 * clicks buttons with injected script, which starts the next load, so the cycle repeats. Slow work
 * runs on BackgroundWorkers whose completion handlers continue the flow or show the message panel:
 * vehicle and image download, the mailbox check for the confirmation link, and the post-history
 * save. The constructor with arguments must run before StartPostingProcess, because it sets the
 * region, account, vehicle, options and proxy that every page handler reads.
 */
using ZentaNor.App_Code;
using CefSharp;
using CefSharp.WinForms;
using HtmlAgilityPack;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;
using RestSharp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using Cookie = System.Net.Cookie;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;

namespace ZentaNor
{
    public partial class UC_PostContainer_CefSharp : UserControl
    {
        /// <summary>
        /// Page kinds DetectPage can return. NextActionSync has a handler for each of them except
        /// createPostingError, paymentFormError and unknown, which all reach _default and are only
        /// logged.
        /// </summary>
        private enum craigslistPageType
        {
            accountLogin,
            craigslistAccount,
            chooseType,
            chooseCategory,
            chooseNearestArea,
            chooseNeighborhood,
            createPostingMain,
            createPostingImages,
            createPostingMap,
            createPostingFinish,
            createPostingEmailVerification,
            createPostingBillingOptions,
            paymentForm,
            paymentConfirmation,
            createPostingError,
            paymentFormError,
            postingFinish,
            paymentPostingFinish,
            unknown,
            home
        }

        /// <summary>
        /// Decides which worker the Try again button reruns. It is set by the save and email-check
        /// completion handlers when they fail.
        /// </summary>
        private enum errorType
        {
            noError,
            saveInHistoryError,
            emailCheckError
        }

        /// <summary>
        /// Set true by postIsDone on the finish pages, and reset to false once the history save
        /// succeeds and CloseTab has run.
        /// </summary>
        public bool PostIsDone;
        /// <summary>
        /// Set by the owner and read before every page step by NextActionSync and by
        /// UpdateTabState. Pause and Stop halt the loop at the next loaded page, and Close disposes
        /// the tab.
        /// </summary>
        public PostingProcess currentPostingProcess;
        /// <summary>
        /// Refilled from ImageProcessing.GetImagesToUpload by the image page handler and by the
        /// upload-wait worker, each time before the files are counted.
        /// </summary>
        private string[] PathToFiles;
        /// <summary>
        /// Lets one finished load start only one page step. It becomes true when loading ends and
        /// false again when NextActionSync starts, so load-end events raised during the two-second
        /// wait are ignored.
        /// </summary>
        private bool isAlreadyLoaded;
        private ChromiumWebBrowser chromiumWebBrowser;
        private string StartPage = "http://craigslist.org";
        private string HomePage = "https://accounts.craigslist.org/login/home";
        private string PostPage = "https://post.craigslist.org";
        /// <summary>
        /// The image step counts as complete when the page shows this many images, even when more
        /// files are queued. For example, with 30 files the done button is pressed at 24.
        /// </summary>
        private int MaxImageCount = 24;
        /// <summary>
        /// Built by the second constructor with the proxy's address and port.
        /// </summary>
        private HttpProtocol httpProtocol;
        private PostingRegion region;
        private PostingAccount account;
        private Vehicle currentVehicle;
        private PostingOptions postOptions;
        private string CurrentPageTitle = String.Empty;
        private string CurrentPageBody = String.Empty;
        private string CurrentUrl = String.Empty;
        /// <summary>
        /// Lets _craigslistAccount submit the new-posting form only on its first visit. Later
        /// visits to the account page only log the title.
        /// </summary>
        private bool newPost = true;
        /// <summary>
        /// Sent as the cookie value by DetectLastPostID when it fetches the account home page.
        /// </summary>
        private string _cookie = String.Empty;
        private int uploadImagesStep = 0;
        /// <summary>
        /// Written by save from the registration result and read by the save worker's completion
        /// handler to choose between closing the tab and showing the retry panel.
        /// </summary>
        private bool isSavedInHistory = false;
        private errorType currentError = errorType.noError;
        /// <summary>
        /// Written on the email worker thread and read in its completion handler on the UI thread.
        /// An empty or blank value means no link was found.
        /// </summary>
        private string linkConfirmFromEmail = String.Empty;
        private string titleForEmailSearch = String.Empty;
        /// <summary>
        /// The page body captured on a confirmation or finish page. It is parsed for the payment id
        /// and posting info, and it is included in the missing-info mail.
        /// </summary>
        private string bodyForSaveInHistory = String.Empty;
        /// <summary>
        /// Shown when the user clicks the message label. It is cleared before each save and filled
        /// from the registration result.
        /// </summary>
        private string saveInHistoryErrorMessage = String.Empty;
        /// <summary>
        /// Becomes true in StartPostingProcess. Nothing in this control sets it back to false.
        /// </summary>
        private bool isWorking = false;

        /// <summary>
        /// Builds only the UI and the browser. Region, account, vehicle, options and httpProtocol
        /// stay null, so the page handlers need the other constructor.
        /// </summary>
        public UC_PostContainer_CefSharp()
        {
            InitializeComponent();
            InitializeWB();
        }

        /// <summary>
        /// Reads from currentVehicle, which only the constructor with arguments sets, and which the
        /// vehicle download worker later replaces with the full record.
        /// </summary>
        public String getCurrentVehicleId()
        { return currentVehicle.id; }

        public String getCurrentVehicleTitle()
        { return currentVehicle.title; }

        public bool IsWorking { get { return isWorking; } }

        /// <summary>
        /// Stores the posting targets that the page handlers use. The message panel starts hidden,
        /// and the posting options come from saved settings through InitFromRestore.
        /// </summary>
        public UC_PostContainer_CefSharp(UF_TabPost mcTAB, PostingRegion postingRegion,
    PostingAccount postingAccount, Vehicle vehicle, McProxy mcPROXY)
        {
            InitializeComponent();
            InitializeWB();
            HideMessagePanel();

            region = postingRegion;
            account = postingAccount;
            currentVehicle = vehicle;
            postOptions = new PostingOptions();
            postOptions.InitFromRestore();
            // The first two arguments are empty strings. Only the proxy's IP address and port are
            // passed through.
            httpProtocol = new HttpProtocol("", "", mcPROXY.ip_address, mcPROXY.port);

            // The control stays idle until the owner calls StartPostingProcess.
            isWorking = false;
        }

        /// <summary>
        /// Clears the craigslist session cookies, so the run starts logged out. The page loop
        /// itself is driven by the load events of the browser created in InitializeWB, not by this
        /// method.
        /// </summary>
        public void StartPostingProcess()
        {
            isWorking = true;
            DeleteCookies();
        }

        /// <summary>
        /// Cef.Initialize may run only once per process, so the IsInitialized check lets several of
        /// these controls share one CEF runtime and its global cookie store. The browser starts
        /// loading StartPage as soon as it is created.
        /// </summary>
        private void InitializeWB()
        {
            CefSettings cefSettings = new CefSettings();
            if (!Cef.IsInitialized)
            {
                Cef.Initialize(cefSettings);
            }

            chromiumWebBrowser = new ChromiumWebBrowser(StartPage);
            chromiumWebBrowser.LoadingStateChanged += ChromiumWebBrowser_LoadingStateChanged;
            chromiumWebBrowser.AddressChanged += ChromiumWebBrowser_AddressChanged;
            // The browser goes into panelForBrowser alongside panel_message, which is anchored to
            // the bottom of that panel.
            panelForBrowser.Controls.Add(chromiumWebBrowser);
            chromiumWebBrowser.Dock = DockStyle.Fill;
        }

        private void ChromiumWebBrowser_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// The address tracked here feeds the URL box in NextActionSync, the fallback manage URL in
        /// detectPostInfo, and the missing-info mail.
        /// </summary>
        private void ChromiumWebBrowser_AddressChanged(object sender, AddressChangedEventArgs e)
        {
            CurrentUrl = e.Address;
            OnAirDebugLogger.Println("CurrentUrl: " + CurrentUrl);
        }

        /// <summary>
        /// CefSharp raises this event on a CEF thread rather than the WinForms thread. That is why
        /// NextAction marshals back through Invoke before touching the page or the UI.
        /// </summary>
        private void ChromiumWebBrowser_LoadingStateChanged(object sender, LoadingStateChangedEventArgs e)
        {
            if (!e.IsLoading && !isAlreadyLoaded)
            {
                isAlreadyLoaded = true;
                OnAirDebugLogger.Println("NextAction");
                // Zoom level 0 is the browser's default, so every page step starts from the normal
                // zoom.
                chromiumWebBrowser.SetZoomLevel(0);
                NextAction();
            }
        }

        /// <summary>
        /// Called by the owner after it changes currentPostingProcess. Continue reruns the step for
        /// the page already shown without a new load, Close closes the tab, and any other state
        /// does nothing here.
        /// </summary>
        public void UpdateTabState()
        {
            switch (currentPostingProcess)
            {
                case PostingProcess.Continue:
                    {
                        NextAction();
                        break;
                    }
                case PostingProcess.Close:
                    {
                        CloseTab();
                        break;
                    }

            }
        }

        /// <summary>
        /// For Close, the parent tab is disposed at once. Otherwise the Form_Interval dialog is
        /// shown modally and the tab is disposed only when the dialog returns OK. If Parent is not
        /// a UF_TabPost, the cast gives null and the resulting exception is caught and logged.
        /// </summary>
        private void CloseTab()
        {
            try
            {
                Form_Interval form_interval = new Form_Interval(postOptions);
                if (currentPostingProcess == PostingProcess.Close)
                {
                    (Parent as UF_TabPost).Dispose();
                }
                else
                {
                    if (form_interval.ShowDialog() == DialogResult.OK)
                    {
                        (Parent as UF_TabPost).Dispose();
                    }
                }
                form_interval.Dispose();


            }
            catch (Exception ex)
            {
                OnAirDebugLogger.Exception(ex);
            }
        }

        /// <summary>
        /// Checks run top to bottom and the first match wins, so their order matters. A "create
        /// posting" page whose body contains "required information is missing" is classed as
        /// createPostingError before the posting-body test is reached. A payment page showing any
        /// of the listed validation texts becomes paymentFormError, not paymentForm. IndexOf here
        /// is case-sensitive. As an example, the title "craigslist account" fails the home test,
        /// because it lacks "and events", "craigslist &gt; sites" and "sites", and it then matches
        /// craigslistAccount.
        /// </summary>
        private craigslistPageType DetectPage(String title, String body)
        {
            OnAirDebugLogger.Println("detect page");
            // && binds tighter than ||, so the third clause needs both "craigslist" and "sites" in
            // the title. Any such title is taken as the home page before every other test.
            if (
                    title.IndexOf("and events") > -1
                 || title.IndexOf("craigslist > sites") > -1
                 || title.IndexOf("craigslist") > -1 && title.IndexOf("sites") > -1
               )
            { return craigslistPageType.home; }
            else if (
                    (title.IndexOf("create posting") > -1) && (body.IndexOf("required information is missing") > -1)
               )
            {
                OnAirDebugLogger.Println("create posting error");
                return craigslistPageType.createPostingError;
            }
            else if (
                    (title.IndexOf("craigslist payment") > -1)
                    && (
                            body.IndexOf("Please enter a valid") > -1
                         || body.IndexOf("Please enter your verification number") > -1
                         || body.IndexOf("Please enter a credit card number") > -1
                         || body.IndexOf("Please enter the name") > -1
                         || body.IndexOf("Please enter a phone") > -1
                         || body.IndexOf("Please enter the cardholder") > -1
                         || body.IndexOf("Your Credit Card payment has failed") > -1
                       )
               )
            { return craigslistPageType.paymentFormError; }
            else if (title.IndexOf("account log in") > -1)
            {
                OnAirDebugLogger.Println("account login page detected");
                return craigslistPageType.accountLogin;
            }
            else if (title.IndexOf("craigslist account") > -1)
            { return craigslistPageType.craigslistAccount; }
            else if (title.IndexOf("choose type") > -1)
            { return craigslistPageType.chooseType; }
            else if (title.IndexOf("choose category") > -1)
            { return craigslistPageType.chooseCategory; }
            else if (title.IndexOf("choose nearest area") > -1)
            { return craigslistPageType.chooseNearestArea; }
            else if (title.IndexOf("choose neighborhood") > -1)
            { return craigslistPageType.chooseNeighborhood; }
            else if (
                (title.IndexOf("create posting") > -1)
                && (body.IndexOf("posting body") > -1)
                )
            { return craigslistPageType.createPostingMain; }
            else if (
                (title.IndexOf("create posting") > -1)
                && (body.IndexOf("upload best image first") > -1)
                )
            { return craigslistPageType.createPostingImages; }
            else if (
                (title.IndexOf("add map") > -1)
                && (body.IndexOf("map") > -1)
                )
            { return craigslistPageType.createPostingMap; }

            else if (
                (title.IndexOf("create posting") > -1)
                && (body.IndexOf("this is an unpublished draft") > -1)
                )
            { return craigslistPageType.createPostingFinish; }

            else if (
                    title.IndexOf("create posting") > -1
                    && body.IndexOf("FURTHER ACTION IS REQUIRED TO COMPLETE YOUR REQUEST") > -1
                )
            { return craigslistPageType.createPostingEmailVerification; }

            else if (
                (title.IndexOf("create posting") > -1)
                && (body.IndexOf("Billing Options") > -1)
                )
            { return craigslistPageType.createPostingBillingOptions; }

            else if (
                (title.IndexOf("craigslist payment") > -1)
                && (body.IndexOf("payment") > -1)
                )
            { return craigslistPageType.paymentForm; }

            else if (
                (title.IndexOf("create posting") > -1)
                && (body.IndexOf("payment confirmation") > -1)
                )
            { return craigslistPageType.paymentConfirmation; }

            else if (
                (title.IndexOf("posting confirmation") > -1)
                && (body.IndexOf("Thanks for posting with us") > -1)
                )
            { return craigslistPageType.postingFinish; }

            else if (
                (title.IndexOf("payment confirmation") > -1)
                && (body.IndexOf("Thanks for posting with us") > -1)
                )
            { return craigslistPageType.paymentPostingFinish; }

            else
            { return craigslistPageType.unknown; }
        }

        /// <summary>
        /// Entry point for every page step, from load events and from UpdateTabState. The
        /// two-second pause runs before each step.
        /// </summary>
        private async void NextAction()
        {
            SetMessage("Next Action");
            // Resumes off the UI thread, so NextActionSync always runs through Invoke, also after a call from the UI thread.
            await Task.Delay(2000).ConfigureAwait(false);
            // Invoke blocks the pool thread until the page step has finished on the UI thread.
            if (this.chromiumWebBrowser.InvokeRequired)
            {
                this.chromiumWebBrowser.Invoke(new Action(() =>
                {
                    NextActionSync();
                }));
            }
        }

        /// <summary>
        /// Runs one page step on the UI thread. The flag is cleared first so that the load started
        /// by this step's clicks can trigger the next step. Pause and Stop return here without
        /// touching the page, and only UpdateTabState with Continue resumes from the page then
        /// shown.
        /// </summary>
        private void NextActionSync()
        {
            isAlreadyLoaded = false;
            OnAirDebugLogger.Println("next action");

            bool isProcessDone = false;

            bool isPausedOrStopped = false;
            switch (currentPostingProcess)
            {
                case PostingProcess.Close:
                    {
                        CloseTab();
                        isProcessDone = true;
                        break;
                    }
                case PostingProcess.Pause:
                    {
                        isPausedOrStopped = true;
                        break;
                    }
                case PostingProcess.Stop:
                    {
                        isPausedOrStopped = true;
                        break;
                    }
            }

            if (isProcessDone || isPausedOrStopped)
            {
                return;
            }

            // Taken from the last AddressChanged event, not from the URL box.
            string url = CurrentUrl;
            SetUrlToTextBox(url);

                // Both calls block on synchronous script evaluation. A failed evaluation gives an
                // empty string, which falls through DetectPage to unknown and is only logged.
                CurrentPageTitle = GetTitle();
                CurrentPageBody = GetBody();

                OnAirDebugLogger.Println("Title: " + CurrentPageTitle);
                if (CurrentPageTitle != null && CurrentPageBody != null)
                {
                    OnAirDebugLogger.Println("title: " + CurrentPageTitle);
                    switch (DetectPage(CurrentPageTitle, CurrentPageBody))
                    {
                        case craigslistPageType.home:
                            _home();
                            break;
                        case craigslistPageType.accountLogin:
                            _accountLogin(CurrentPageTitle, CurrentPageBody);
                            break;
                        case craigslistPageType.craigslistAccount:
                            _craigslistAccount(CurrentPageTitle, CurrentPageBody);
                            break;
                        case craigslistPageType.chooseType:
                            _chooseType(CurrentPageTitle, CurrentPageBody);
                            break;
                        case craigslistPageType.chooseCategory:
                            _chooseCategory(CurrentPageTitle, CurrentPageBody);
                            break;
                        case craigslistPageType.chooseNearestArea:
                            _chooseNearestArea(CurrentPageTitle, CurrentPageBody);
                            break;
                        case craigslistPageType.chooseNeighborhood:
                            _chooseNeighborhood(CurrentPageTitle, CurrentPageBody);
                            break;
                        case craigslistPageType.createPostingMain:
                            _createPostingMain(CurrentPageTitle, CurrentPageBody);
                            break;
                        case craigslistPageType.createPostingImages:
                            _createPostingImage(CurrentPageTitle, CurrentPageBody);
                            break;
                        case craigslistPageType.createPostingMap:
                            _createPostingMap(CurrentPageTitle, CurrentPageBody);
                            break;
                        case craigslistPageType.createPostingFinish:
                            _createPostingFinish(CurrentPageTitle, CurrentPageBody);
                            break;
                        case craigslistPageType.createPostingEmailVerification:
                            _createPostingEmailVerification(CurrentPageTitle, CurrentPageBody);
                            break;
                        case craigslistPageType.createPostingBillingOptions:
                            _createPostingBillingOptions(CurrentPageTitle, CurrentPageBody);
                            break;
                        case craigslistPageType.paymentForm:
                            _paymentForm(CurrentPageTitle, CurrentPageBody);
                            break;
                        case craigslistPageType.paymentConfirmation:
                            _paymentConfirmation(CurrentPageTitle, CurrentPageBody);
                            break;
                        case craigslistPageType.postingFinish:
                            _postingFinish(CurrentPageTitle, CurrentPageBody);
                            break;
                        case craigslistPageType.paymentPostingFinish:
                            _paymentPostingFinish(CurrentPageTitle, CurrentPageBody);
                            break;
                        default:
                            _default(CurrentPageTitle);
                            break;
                    }
                }
        }

        /// <summary>
        /// Also reached by the two error page kinds, so the flow stops on those pages until a new
        /// load or a Continue.
        /// </summary>
        private void _default(String title)
        {
            SetMessage("NEW TITLE: " + title);
        }

        /// <summary>
        /// Makes up to five attempts, each with a new WebClientEx and no pause between them. After
        /// five failures it returns an empty string instead of throwing.
        /// </summary>
        private String downloadJsonResponse(String query)
        {
            int attemptsCount = 5;

            while (attemptsCount > 0)
            {
                try
                {
                    WebClientEx wcWebClient = new WebClientEx();
                    return wcWebClient.DownloadString(query);
                }
                catch (Exception ex)
                {
                    OnAirDebugLogger.Println("download json error");
                    OnAirDebugLogger.Exception(ex);
                    attemptsCount--;
                }
            }

            return "";
        }

        /// <summary>
        /// Invariant culture makes a dot the decimal separator whatever the system locale is. Text
        /// that cannot be parsed, such as "abc", is logged and gives 0.
        /// </summary>
        private double convertGeoDataToDouble(string str)
        {
            double result = 0;
            try
            {
                result = Convert.ToDouble(str, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                OnAirDebugLogger.Exception(ex);
            }

            return result;
        }

        /// <summary>
        /// Marks the post as done and updates the vehicle's row in the main form's grid. The
        /// history save is started separately by the finish handlers.
        /// </summary>
        private void postIsDone()
        {
            PostIsDone = true;

            refreshRowInTable(currentVehicle.id, currentVehicle.title);
        }

        /// <summary>
        /// Unchecks the row when needed, stamps the last posted time, increments the ad count, and
        /// then reports to the main form. Any exception is logged and also written to this
        /// control's log box.
        /// </summary>
        private void refreshRowInTable(String vehicleId, String title)
        {
            try
            {
                uncheckRow(vehicleId);
                setLastPostTime(vehicleId);
                setCount(vehicleId);

                String msg = "Post " + title + " from account " + account.email;
                Program.MainForm.SetMessage(msg + " completed.");
            }
            catch (Exception ex)
            {
                LogController.AddError(ex);
                SetMessage("An error occurred, please send log to admin: " + ex.Message);
            }
        }

        /// <summary>
        /// Does nothing while a save is already running, so repeated confirmation loads cannot
        /// start a second save, which RunWorkerAsync would reject on a busy worker.
        /// </summary>
        private void SaveInHistory()
        {
            if (!backgroundWorkerSaveInHistory.IsBusy)
            {
                backgroundWorkerSaveInHistory.RunWorkerAsync();
            }
        }
        /// <summary>
        /// Acts only while a save is running.
        /// </summary>
        public void CancelSaveInHistory()
        {
            if (backgroundWorkerSaveInHistory != null && backgroundWorkerSaveInHistory.IsBusy)
            {
                backgroundWorkerSaveInHistory.CancelAsync();
            }
        }

        /// <summary>
        /// The red strip at the bottom of the browser panel holds the message text with Try again
        /// and Cancel. currentError decides what Try again does.
        /// </summary>
        private void ShowMessagePanel(String message)
        {
            panel_message.Visible = true;
            label_message.Text = message;
        }
        private void HideMessagePanel()
        {
            panel_message.Visible = false;
        }

        /// <summary>
        /// A page loaded from the URL box ends in the same load event as any other page, so the
        /// posting step for that page runs too.
        /// </summary>
        private void textBoxUrl_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                chromiumWebBrowser.Load(textBoxUrl.Text);
            }
        }

        private void button_message_cancel_Click(object sender, EventArgs e)
        {
            // Clearing the error makes a later Try again do nothing until a new failure sets it
            // again.
            currentError = errorType.noError;

            switch (currentError)
            {
                case errorType.saveInHistoryError:
                    {

                        break;
                    }
            }

            HideMessagePanel();
        }

        /// <summary>
        /// Reruns the worker that matches the last failure. The panel is hidden only when the
        /// worker actually starts. With noError nothing happens.
        /// </summary>
        private void button_message_try_again_Click(object sender, EventArgs e)
        {
            switch (currentError)
            {
                case errorType.saveInHistoryError:
                    {
                        if (!backgroundWorkerSaveInHistory.IsBusy)
                        {
                            backgroundWorkerSaveInHistory.RunWorkerAsync();
                            HideMessagePanel();
                        }
                        else
                        {
                            ErrorBox.ShowQuestion("Saving process still active. Please, wait couple seconds.");
                        }
                        break;
                    }
                case errorType.emailCheckError:
                    {
                        if (!backgroundWorkerEmailVerification.IsBusy)
                        {
                            backgroundWorkerEmailVerification.RunWorkerAsync();
                            HideMessagePanel();
                        }
                        else
                        {
                            ErrorBox.ShowQuestion("Checking process still active. Please, wait couple seconds.");
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Runs on a pool thread, and SetMessage marshals the log lines. Steps: parse the payment
        /// id from the captured body, detect the posting info (which can sleep up to 40 seconds),
        /// read the public IP, and register the post. Any exception is logged only, and
        /// isSavedInHistory keeps its earlier value, which the completion handler then acts on.
        /// </summary>
        private void backgroundWorkerSaveInHistory_DoWork(object sender, DoWorkEventArgs e)
        {
            PostingInfo postingInfo = null;
            try
            {
                SetMessage("Preparing for save in post history.");
                String paymentID = PostIdDetectionHelper.getPaymentId(bodyForSaveInHistory);
                postingInfo = detectPostInfo();
                String currentIP = InternetConnection.GetGlobalIP().ToString();
                saveInHistoryErrorMessage = String.Empty;
                save(postingInfo, currentIP, paymentID);
                // The posting id is mapped to the vehicle even when the registration reported
                // failure, as long as some posting info was found.
                if (!postingInfo.IsEmpty())
                {
                    VehiclePostsCatalogue.Add(postingInfo.postingID, currentVehicle);
                }
            }
            catch (ThreadAbortException ex)
            {
                LogController.AddError(ex);
            }
            catch (Exception ex)
            {
                LogController.AddError(ex);
            }
        }

        /// <summary>
        /// Raised on the UI thread. After a successful save, CloseTab shows the interval dialog
        /// unless the process is set to Close. After a failure, the panel appears and Try again
        /// reruns the save.
        /// </summary>
        private void backgroundWorkerSaveInHistory_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (isSavedInHistory)
            {
                try
                {
                    CloseTab();
                    PostIsDone = false;
                }
                catch (Exception ex)
                {
                    OnAirDebugLogger.Exception(ex);
                }
            }
            else
            {
                ShowMessagePanel("This posting wasn't seccesfully saved to the history. Please, try to save it again.");
                currentError = errorType.saveInHistoryError;
            }
        }

        /// <summary>
        /// Reads the account's mailbox over POP3 for the confirmation link of this vehicle. An
        /// empty result means no mail was found.
        /// </summary>
        private void backgroundWorkerEmailVerification_DoWork(object sender, DoWorkEventArgs e)
        {
            linkConfirmFromEmail = EmailChecker.getConfirmUrlForVehicle(account.pop3_server, account.pop3_port, account.email, account.pass, currentVehicle, false);
        }

        /// <summary>
        /// Loading the confirmation link brings the browser back into the normal load-and-detect
        /// cycle.
        /// </summary>
        private void backgroundWorkerEmailVerification_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!String.IsNullOrEmpty(linkConfirmFromEmail) && !String.IsNullOrWhiteSpace(linkConfirmFromEmail))
            {
                chromiumWebBrowser.Load(linkConfirmFromEmail);
            }
            else
            {
                ShowMessagePanel("Can't find an e-mail in your mailbox. Please, try to find an e-mail again");
                currentError = errorType.emailCheckError;
            }
        }

        /// <summary>
        /// Uses the credentials from the main form's profile to replace currentVehicle with its
        /// full record, then downloads the vehicle's image pack. The completion handler fills the
        /// login form only after both are done.
        /// </summary>
        private void backgroundWorkerVihecleDownload_DoWork(object sender, DoWorkEventArgs e)
        {
            OnAirDebugLogger.Println("vehicle loading do work");
            string domain = Program.MainForm.formAuthorization.mcProfile.sDomen;
            string login = Program.MainForm.formAuthorization.mcProfile.sUser;
            string pass = Program.MainForm.formAuthorization.mcProfile.sPass;

            OnAirDebugLogger.Println("load vehicle");
            SetMessage("Getting full vehicle data");
            currentVehicle = currentVehicle.LoadVehicle(login, domain, pass, currentVehicle.id);

            OnAirDebugLogger.Println("load images");
            SetMessage("Getting vehicle images");
            String originalDomain = DnsNameResolver.GetBalancerFreeDomain(domain);
            // WebUtility.UrlEncode escapes each value, so a login such as "a b&c" is sent as
            // "a+b%26c" and cannot break the query string.
            String parameters = "&login=" + WebUtility.UrlEncode(login) + "&domain=" + WebUtility.UrlEncode(domain) + "&pass=" + WebUtility.UrlEncode(pass);
            ImageProcessing.DownloadImagePack("http://" + originalDomain + "/dms/exchange/api/craigslist/vehicleimagepack?" + parameters + "&vehicle_id=" + currentVehicle.id);
            OnAirDebugLogger.Println("ok");
        }

        /// <summary>
        /// Raised on the UI thread, so the login form is filled on the thread that owns the
        /// browser.
        /// </summary>
        private void backgroundWorkerVihecleDownload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _accountLoginContinue();
        }

        /// <summary>
        /// Polls the page every two seconds for image wrappers that contain an img. It stops when
        /// no image is left to upload, the count equals the file count, or the count reaches
        /// MaxImageCount. It then cancels a busy uploader, clicks the done button and leaves. A
        /// cancellation request also ends the loop. Non-numeric script results count as 0.
        /// </summary>
        private void backgroundWorker_waitForImageUploadComplete_DoWork(object sender, DoWorkEventArgs e)
        {
            String javascript = String.Empty;
            PathToFiles = ImageProcessing.GetImagesToUpload();

            while (true)
            {
                try
                {
                    if (!backgroundWorker_waitForImageUploadComplete.CancellationPending)
                    {
                        String image = ImageProcessing.GetImageToUpload(0);
                        String result = EvaluateJavascript("$('.imgwrap:has(img)').length");
                        int imageCount = 0;
                        OnAirDebugLogger.Println(ImageProcessing.GetImageToUpload(imageCount - 1));
                        Int32.TryParse(result, out imageCount);
                        if (image == null || imageCount == PathToFiles.Length || imageCount == MaxImageCount)
                        {
                            OnAirDebugLogger.Println("IF");
                            if (backgroundWorker_ImageUploader.IsBusy)
                            {
                                OnAirDebugLogger.Println("busy");
                                backgroundWorker_ImageUploader.CancelAsync();
                            }

                            javascript = String.Format("$('form button.done.bigbutton').click()");
                            result = EvaluateJavascript(javascript);

                            OnAirDebugLogger.Println("Result: " + result);

                            break;
                        }
                        Thread.Sleep(2000);
                    }
                    else
                    {
                        LogController.AddError("Cancel");
                        break;
                    }
                }
                catch (Exception ex)
                {
                    OnAirDebugLogger.Exception(ex);
                    LogController.AddError(ex);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread after the polling loop ends, whether it ended through completion
        /// or cancellation.
        /// </summary>
        private void backgroundWorker_waitForImageUploadComplete_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            SetMessage("Done with images");
        }

        /// <summary>
        /// Can be called from any thread. Off the UI thread it re-invokes itself on the log box's
        /// thread, and a failed Invoke is logged instead of thrown.
        /// </summary>
        private void SetMessage(String msg)
        {
            if (this.textBoxLog.InvokeRequired)
            {
                try
                {
                    Action<String> action = SetMessage;
                    textBoxLog.Invoke(action, new object[] {msg});
                }
                catch (Exception ex)
                {
                    OnAirDebugLogger.Exception(ex);
                }
            }
            else
            {
                // Each entry after the first goes on a new line, and the main form adds the time
                // stamp.
                if (textBoxLog.Text.Length > 0)
                {
                    textBoxLog.Text += "\r\n" + Program.MainForm.ShowTimeAndAction(msg);
                }
                else
                {
                    textBoxLog.Text += Program.MainForm.ShowTimeAndAction(msg);
                }
                // Moving the caret to the end and scrolling keeps the newest entry visible.
                // Refresh repaints at once, even while the UI thread stays busy with a long page
                // step.
                this.textBoxLog.SelectionStart = this.textBoxLog.Text.Length;
                this.textBoxLog.ScrollToCaret();
                this.textBoxLog.Refresh();
            }
        }

        /// <summary>
        /// Fire and forget: the call returns before the script runs, and no result or script error
        /// reaches the caller. Off the UI thread it re-invokes itself through Invoke.
        /// </summary>
        public void ExecuteJavascript(string jsCode)
        {
            if (this.chromiumWebBrowser.InvokeRequired)
            {
                this.chromiumWebBrowser.Invoke(new Action(() =>
                {
                    ExecuteJavascript(jsCode);
                }));
                return;
            }
            chromiumWebBrowser.ExecuteScriptAsync(jsCode);
        }

        /// <summary>
        /// Blocks the UI thread until the renderer answers. A failed script or a null or undefined
        /// result gives an empty string. Any other value comes back through ToString, so a jQuery
        /// length of 3 becomes "3", which callers parse with Int32.TryParse.
        /// </summary>
        public string EvaluateJavascript(string jsCode)
        {
            string result = String.Empty;
            if (this.chromiumWebBrowser.InvokeRequired)
            {
                Func<string, string> action = EvaluateJavascript;
                result = (string)this.chromiumWebBrowser.Invoke(action, new object[] { jsCode });
                return result;
            }

            Task<JavascriptResponse> javascriptResponse = chromiumWebBrowser.EvaluateScriptAsync(jsCode);
            javascriptResponse.Wait();
            JavascriptResponse response = javascriptResponse.Result;
            if (response.Success)
            {
                if (response.Result != null)
                {
                    result = response.Result.ToString();
                }
            }
            return result;
        }

        /// <summary>
        /// Parses the captured body first. While the info is still empty, each of five rounds waits
        /// 8 seconds and scrapes the account home page, so the worst case adds 40 seconds. Once a
        /// round finds data, the later rounds return it unchanged. Missing fields are then
        /// reported, and the browser's address fills an empty manage URL.
        /// </summary>
        private PostingInfo detectPostInfo()
        {
            PostingInfo info = null;
            info = PostIdDetectionHelper.getInfo(bodyForSaveInHistory);
            for (int i = 0; i < 5; i++)
            {
                info = detectIfPostIdUndefined(info);
            }

            notificateIfError(info);

            if (String.IsNullOrEmpty(info.manageURL))
            {
                info.manageURL = CurrentUrl;
            }
            if (String.IsNullOrEmpty(info.manageURL))
            {
                info.manageURL = CurrentUrl;
            }

            return info;
        }

        /// <summary>
        /// Sleeps and scrapes only when the info is empty. Otherwise it returns the same object.
        /// </summary>
        private PostingInfo detectIfPostIdUndefined(PostingInfo postingInfo)
        {
            if (postingInfo.IsEmpty())
            {
                Thread.Sleep(8000);
                return DetectLastPostID(postingInfo);
            }
            return postingInfo;
        }

        /// <summary>
        /// Each missing field sends its own mail and shows its own modal box, so a missing id and a
        /// missing view URL produce two of each. Errors here are logged and do not stop the save.
        /// </summary>
        private void notificateIfError(PostingInfo postingInfo)
        {
            try
            {
                if (String.IsNullOrEmpty(postingInfo.postingID))
                {
                    notifyAbout("posting id", postingInfo);
                }
                if (String.IsNullOrEmpty(postingInfo.viewURL))
                {
                    notifyAbout("view url", postingInfo);
                }
            }
            catch (Exception ex)
            {
                LogController.AddError(ex);
            }
        }

        /// <summary>
        /// Fetches the account home page, takes the newest dated row whose title matches the
        /// vehicle's full title, and builds the posting info from it when DidIdNotPresented accepts
        /// its id. Fields of the passed info other than postingID are not carried over. When
        /// nothing matches, an empty PostingInfo comes back, so the retry loop in detectPostInfo
        /// keeps going. Any exception writes two log lines and yields an empty id.
        /// </summary>
        private PostingInfo DetectLastPostID(PostingInfo innerPostingInfo)
        {
            
            PostingInfo postingInfo = new PostingInfo();
            try
            {
                HttpProtocol httpProtocol = new HttpProtocol();
                String html = httpProtocol.GetRequest(HomePage, _cookie);

                HtmlNodeCollection trCollection = PostIdDetectionHelper.getTrCollection(html);
                if (trCollection.Count > 0)
                {
                    PostIdDetectionHelper.MaxDateTrWithDate maxTr = PostIdDetectionHelper.getMaxDateTr(trCollection, currentVehicle.title_full);

                    if (maxTr.Node != null && maxTr.DateIsValid())
                    {

                        HtmlNode maxDateTr = maxTr.Node;
                        String postId = PostIdDetectionHelper.GetPostId(maxDateTr);
                        if (PostIdDetectionHelper.DidIdNotPresented(postId))
                        {
                            // An id the caller already had takes priority over the id scraped from
                            // the row.
                            if (innerPostingInfo == null || String.IsNullOrEmpty(innerPostingInfo.postingID))
                            {
                                postingInfo.postingID = postId;
                            }
                            else
                            {
                                postingInfo.postingID = innerPostingInfo.postingID;
                            }

                            postingInfo.viewURL = PostIdDetectionHelper.GetViewUrl(maxDateTr);
                            postingInfo.manageURL = PostIdDetectionHelper.GetManageUrl(maxDateTr);
                        }
                        else
                        {
                            LogController.AddError("current id is already exists");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SetMessage("POSTING ID WAS NOT DETECTED");
                SetMessage(ex.Message);
                postingInfo.postingID = "";
            }




            return postingInfo;
        }

        /// <summary>
        /// The subject names the missing field with the profile's domain and user. The body carries
        /// the vehicle id, the current URL, the candidate manage URL and the whole captured page
        /// body. The mail is sent, then a modal box is shown.
        /// </summary>
        private void notifyAbout(String missingField, PostingInfo postingInfo)
        {
            StringBuilder subject = new StringBuilder("Some info is missing: ").
                Append(missingField)
                .Append(". Domain: ").Append(Program.MainForm.formAuthorization.mcProfile.sDomen)
                .Append(". User: ").Append(Program.MainForm.formAuthorization.mcProfile.sUser)
                .Append(".");

            StringBuilder body = new StringBuilder(10000);
            body.Append("Vehicle id: "). Append(currentVehicle.id).
                Append(". Current url: ").Append(CurrentUrl).
                Append(". Possible manage url: ").
                Append(postingInfo.manageURL).Append(". Page body: ").
                Append(bodyForSaveInHistory);

            MailSender mailSender = new MailSender("issues@vendor.example", "issues@vendor.example", 
                "", "", subject.ToString(), body.ToString());
            mailSender.SendMail();
            MessageBox.Show("POSTING ID WAS NOT DETECTED");
        }

        /// <summary>
        /// Builds the login label from the craigslist login, adding the email in parentheses when
        /// they differ, for example "dealer1" with "x@y" becomes "dealer1 (x@y)". The post is
        /// registered with the main form's profile credentials, and the result flag and error text
        /// are kept for the completion handler and the label click.
        /// </summary>
        private void save(PostingInfo postingInfo, String currentIP, String paymentID)
        {            
            String authorizationLogin = account.cl_login;

            if (authorizationLogin != account.email)
            {
                authorizationLogin += " (" + account.email + ")";
            }

            PostingHistory postingHistory = new PostingHistory(currentVehicle.title_full, account.profile_name, account.id, currentVehicle.id,
                authorizationLogin, region.cl_id, region.full_name, Program.MainForm._vehiclesList.TEMPLATE,
                currentIP, postOptions.categoryName, paymentID, "", postingInfo
                );
            PostingHistory.PostRegistrationResult historyResult = postingHistory.RegisterPost(Program.MainForm.formAuthorization.mcProfile.sDomen,
                Program.MainForm.formAuthorization.mcProfile.sUser, Program.MainForm.formAuthorization.mcProfile.sPass);

            isSavedInHistory = historyResult.Result;
            saveInHistoryErrorMessage = historyResult.Error;
        }

        /// <summary>
        /// Shows the last history-save error. Email-check failures leave this text unchanged.
        /// </summary>
        private void label_message_Click(object sender, EventArgs e)
        {
            ErrorBox.ShowWarning(saveInHistoryErrorMessage);
        }

        /// <summary>
        /// SendKeys sends keystrokes to whatever window is active, so this always runs on the UI
        /// thread.
        /// </summary>
        private void SendMessageToForm(String message)
        {
            if (this.chromiumWebBrowser.InvokeRequired)
            {
                Action<string> action = SendMessageToForm;
                this.chromiumWebBrowser.Invoke(action, new object[] { message });
            }
            else
            {
                SendKeys.Send(message);
            }
        }

        /// <summary>
        /// Reads the Ads cell as an int and writes it back plus one, so 4 becomes 5.
        /// </summary>
        private void setCount(String vehicleId)
        {
            int row = Program.MainForm.GetRowIndexByCarId(vehicleId);
            int ads = (int)Program.MainForm.GetNeedCell("Ads", row);
            Program.MainForm.RefreshNeedCell("Ads", row, (ads + 1));
        }

        /// <summary>
        /// Stamps the vehicle's LastPosted cell with a new DateTimeEx.
        /// </summary>
        private void setLastPostTime(String vehicleId)
        {
            int row = Program.MainForm.GetRowIndexByCarId(vehicleId);
            Program.MainForm.RefreshNeedCell("LastPosted", row, new DateTimeEx());
        }

        /// <summary>
        /// The row is unchecked only when the main form no longer reports the vehicle id as actual.
        /// </summary>
        private void uncheckRow(String vehicleId)
        {
            int row = Program.MainForm.GetRowIndexByCarId(vehicleId);
            if (!Program.MainForm.IsActualId(vehicleId))
            {
                Program.MainForm.RefreshNeedCell("Checked", row, "False");
            }
        }

        /// <summary>
        /// Runs on the UI thread. It reads the delete form's action URL, its cryptedStepCheck token
        /// and the page address, then posts each file to that URL over REST with the browser's
        /// session cookies. The reload afterwards ends in a load event, and _createPostingImage
        /// then counts the images shown and presses done once the count is reached.
        /// </summary>
        private void UploadImages(String[] imageFiles)
        {
            if (this.chromiumWebBrowser.InvokeRequired)
            {
                this.chromiumWebBrowser.Invoke(new Action(() =>
                {
                    UploadImages(imageFiles);
                }));
                return;
            }

            String actioUrl = EvaluateJavascript("$('form.delete').attr('action')");
            String cryptedStepCheck = EvaluateJavascript("$('form.delete input[name=cryptedStepCheck]').attr('value')");
            String referrer = EvaluateJavascript("document.location.href");

            OnAirDebugLogger.Println("ActioUrl: " + actioUrl);
            SetMessage("ActioUrl: " + actioUrl);
            OnAirDebugLogger.Println("CryptedStepCheck: " + cryptedStepCheck);
            SetMessage("CryptedStepCheck: " + cryptedStepCheck);
            OnAirDebugLogger.Println("Referrer: " + referrer);
            SetMessage("Referrer: " + referrer);

            // Only cl_b and cl_session go into the header, joined with "; ", for example "cl_b=1;
            // cl_session=2". Every cookie with one of those names from any domain in the global
            // store is appended.
            String cookies = "";
            foreach (Cookie cookie in GetCookies())
            {
                if (cookie.Name.ToLower().Equals("cl_b"))
                {
                    if (cookies.Length > 0)
                    {
                        cookies += "; ";
                    }
                    cookies += "cl_b=" + cookie.Value;
                }

                if (cookie.Name.ToLower().Equals("cl_session"))
                {
                    if (cookies.Length > 0)
                    {
                        cookies += "; ";
                    }
                    cookies += "cl_session=" + cookie.Value;
                }
            }

            foreach (String imageFile in imageFiles)
            {
                // This setting is process-wide and affects every later ServicePointManager
                // connection, not just this request.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                var client = new RestClient(actioUrl);
                var request = new RestRequest(Method.POST);
                request.AddHeader("Cache-Control", "no-cache");
                request.AddHeader("Referer", referrer);
                request.AddHeader("Origin", "https://post.craigslist.org");
                request.AddHeader("Host", "post.craigslist.org");
                request.AddHeader("Cookie", cookies);
                request.AddParameter("name", Path.GetFileName(imageFile), ParameterType.GetOrPost);
                request.AddParameter("cryptedStepCheck", cryptedStepCheck, ParameterType.GetOrPost);
                request.AddParameter("ajax", "1", ParameterType.GetOrPost);
                request.AddParameter("a", "add", ParameterType.GetOrPost);
                request.AddFile("file", imageFile, null);

                // Each upload is a synchronous call, so the UI thread stays busy until all files
                // are sent. The responses are not inspected.
                var response = client.Execute(request);
            }

            // Reload(true) bypasses the cache, so the page shows the images that were just
            // uploaded.
            chromiumWebBrowser.Reload(true);

            OnAirDebugLogger.Println("Image Uploaded!");
            SetMessage("Image Uploaded!");
        }

        /// <summary>
        /// Deletes the three session cookies for both the start and the post host, waiting on each
        /// deletion. The global cookie store is shared by every browser on the default request
        /// context in this process.
        /// </summary>
        private void DeleteCookies()
        {
            CefSharp.Cef.GetGlobalCookieManager().DeleteCookiesAsync(StartPage, "cl_b").Wait();
            CefSharp.Cef.GetGlobalCookieManager().DeleteCookiesAsync(StartPage, "cl_session").Wait();
            CefSharp.Cef.GetGlobalCookieManager().DeleteCookiesAsync(StartPage, "cl_upl").Wait();
            CefSharp.Cef.GetGlobalCookieManager().DeleteCookiesAsync(PostPage, "cl_b").Wait();
            CefSharp.Cef.GetGlobalCookieManager().DeleteCookiesAsync(PostPage, "cl_session").Wait();
            CefSharp.Cef.GetGlobalCookieManager().DeleteCookiesAsync(PostPage, "cl_upl").Wait();
        }

        /// <summary>
        /// Blocks until CEF has visited every stored cookie, then copies each into a
        /// System.Net.Cookie. Names, paths and domains are logged, but values are not. UploadImages
        /// filters the result by name.
        /// </summary>
        private CookieCollection GetCookies()
        {
            CookieCollection cookies = new CookieCollection();
            Task<List<CefSharp.Cookie>> cookiesTask = CefSharp.Cef.GetGlobalCookieManager().VisitAllCookiesAsync();
            cookiesTask.Wait();
            List<CefSharp.Cookie> l_cookies = cookiesTask.Result;

            if (l_cookies != null && l_cookies.Count > 0)
            {
                for (int i = 0; i < l_cookies.Count; i++)
                {
                    cookies.Add(new Cookie(l_cookies[i].Name, l_cookies[i].Value, l_cookies[i].Path, l_cookies[i].Domain));
                    SetMessage(
                        "Cookies:"
                        + " Name=" + l_cookies[i].Name
                        + " Path=" + l_cookies[i].Path
                        + " Domain=" + l_cookies[i].Domain
                        );
                }
            }

            return cookies;
        }

        /// <summary>
        /// Re-invokes itself on the text box's thread when called from another thread.
        /// </summary>
        private String GetUrlFromTextBox()
        {
            if (textBoxUrl.InvokeRequired)
            {
                return (String)textBoxUrl.Invoke(new Func<String>(GetUrlFromTextBox));
            }
            else
            {
                return textBoxUrl.Text;
            }
        }

        /// <summary>
        /// Re-invokes itself on the text box's thread when called from another thread.
        /// </summary>
        private void SetUrlToTextBox(String value)
        {
            if (textBoxUrl.InvokeRequired)
            {
                textBoxUrl.Invoke(new Action(() =>
                {
                    SetUrlToTextBox(value);
                }));
            }
            else
            {
                textBoxUrl.Text = value;
            }
        }

        /// <summary>
        /// Returns the first title element's inner HTML. A page without one makes the script throw,
        /// which gives an empty string.
        /// </summary>
        private String GetTitle()
        {
            String title = EvaluateJavascript("document.getElementsByTagName('title')[0].innerHTML");
            SetMessage("Get Title");
            return title;
        }

        /// <summary>
        /// Returns the first body element's inner HTML. DetectPage and the login captcha check both
        /// search this text.
        /// </summary>
        private String GetBody()
        {
            String body = EvaluateJavascript("document.getElementsByTagName('body')[0].innerHTML");
            SetMessage("Get Body");
            return body;
        }

        /// <summary>
        /// Uses jQuery's case-sensitive :contains selector and clicks the first match, so the page
        /// must have jQuery and a link with that exact text.
        /// </summary>
        private void _home()
        {
            String javascript = "$('a:contains(my account)')[0].click()";
            ExecuteJavascript(javascript);
        }

        /// <summary>
        /// Stops with a warning when the login or password is empty or blank, which leaves the flow
        /// on the login page. Otherwise it starts the vehicle download, and the form is filled in
        /// that worker's completion handler.
        /// </summary>
        private void _accountLogin(String title, String body)
        {
            OnAirDebugLogger.Println("account login started");
            if (String.IsNullOrEmpty(account.cl_login) || String.IsNullOrWhiteSpace(account.cl_login) || String.IsNullOrWhiteSpace(account.cl_pass) || String.IsNullOrWhiteSpace(account.cl_pass))
            {
                ErrorBox.ShowWarning("Looks like your CL account data is empty");
                return;
            }
            if (!backgroundWorkerVihecleDownload.IsBusy)
            {
                try
                {
                    backgroundWorkerVihecleDownload.RunWorkerAsync();
                }
                catch (Exception ex)
                {
                    OnAirDebugLogger.Exception(ex);
                    LogController.AddError(ex);
                }
            }
        }

        /// <summary>
        /// Reads the current body again and looks for a div whose class attribute is exactly
        /// "g-recaptcha". A div with extra classes on the same attribute would not match.
        /// </summary>
        private void _accountLoginContinue()
        {
            String body = GetBody();
            HtmlDocument html = new HtmlDocument();
            html.LoadHtml(body);
            HtmlNode captcha = html.DocumentNode.SelectSingleNode("//div[@class='g-recaptcha']");


            try
            {
                // JavaScriptStringEncode escapes quotes and backslashes, so a password such as
                // it's lands inside the single-quoted script as it\'s.
                String javascript = String.Format("document.getElementById('inputEmailHandle').value='{0}'", HttpUtility.JavaScriptStringEncode(account.cl_login));
                ExecuteJavascript(javascript);
                javascript = String.Format("document.getElementById('inputPassword').value='{0}'", HttpUtility.JavaScriptStringEncode(account.cl_pass));
                ExecuteJavascript(javascript);

                
                // With a captcha present, both fields are filled but the form is not submitted.
                // The user solves the captcha and submits, and the next load resumes the flow.
                if (captcha != null)
                {
                    MessageBox.Show("Enter captcha!");
                    return;
                }

                javascript = String.Format("document.getElementsByTagName('button')[0].click()");
                ExecuteJavascript(javascript);
            }
            catch (Exception ex)
            {
                LogController.AddError(ex);
            }
        }

        /// <summary>
        /// On the first visit it selects the region's area code and submits the new-posting form,
        /// both as separate fire-and-forget scripts.
        /// </summary>
        private void _craigslistAccount(String title, String body)
        {
            String javascript = String.Empty;
            if (newPost)
            {
                javascript = String.Format("$('select[name=\"areaabb\"]').val('{0}')", region.cl_id);
                ExecuteJavascript(javascript);

                javascript = String.Format("$('form[class=\"new_posting_thing\"] button[type=\"submit\"]').click()");
                ExecuteJavascript(javascript);

                newPost = false;
            }
            SetMessage("Page: " + title);
        }

        /// <summary>
        /// Checks the radio whose value equals the configured type and clicks go in one script, so
        /// both actions run in that order.
        /// </summary>
        private void _chooseType(String title, String body)
        {
            String javascript = String.Empty;

            javascript = String.Format("$('input[value=\"{0}\"]').attr('checked', true);$('button[name=\"go\"]').click();", postOptions.type);
            ExecuteJavascript(javascript);

            SetMessage("Page: " + title);
        }

        /// <summary>
        /// Same pattern as _chooseType, using the configured category value instead of the type.
        /// </summary>
        private void _chooseCategory(String title, String body)
        {
            String javascript = String.Empty;

            javascript = String.Format("$('input[value=\"{0}\"]').attr('checked', true);$('button[name=\"go\"]').click();", postOptions.category);
            ExecuteJavascript(javascript);

            SetMessage("Page: " + title);
        }

        /// <summary>
        /// For a region whose full name contains both "manhattan" and "new york city", it sets the
        /// third select on the page to the subarea value. For other regions it picks the input
        /// whose value is the subarea index when the page has one, or else the first option. For
        /// example, an index of 3 with no such input gives a count of 0, and the first option is
        /// clicked.
        /// </summary>
        private void _chooseNearestArea(String title, String body)
        {
            String javascript = String.Empty;
            if (region.full_name.IndexOf("manhattan") > -1 && region.full_name.IndexOf("new york city") > -1)
            {
                javascript = String.Format("document.getElementsByTagName('select')[2].value='{0}';$('button[name=\"go\"]').click();", region.subarea);
                ExecuteJavascript(javascript);
            }
            else
            {
                String existsResult = EvaluateJavascript(String.Format("$('.selection-list input[value={0}]').length", region.subarea_index));
                int count = 0;
                Int32.TryParse(existsResult, out count);
                if (count > 0)
                {
                    javascript = String.Format("$('.selection-list input[value={0}]').click(); $('button[name=\"go\"]').click();", region.subarea_index);
                }
                else
                {
                    javascript = String.Format("$('.selection-list input')[0].click(); $('button[name=\"go\"]').click();");
                }

                ExecuteJavascript(javascript);
            }
            SetMessage("Page: " + title);
        }

        /// <summary>
        /// Picks the region's id when its full name contains a colon, or else the value 0.
        /// </summary>
        private void _chooseNeighborhood(String title, String body)
        {
            String javascript = String.Empty;

            javascript = String.Format("$('input[value=\"{0}\"]').attr('checked', true);$('button[name=\"go\"]').click();", (region.full_name.IndexOf(":") > -1) ? region.id : 0);
            ExecuteJavascript(javascript);

            SetMessage("Page: " + title);
        }

        /// <summary>
        /// Records the vehicle's full title and lets PostTemplateManager fill and submit the main
        /// posting form through this control.
        /// </summary>
        private void _createPostingMain(String title, String body)
        {
            titleForEmailSearch = currentVehicle.title_full;
            PostTemplateManager postTemplateManager = new PostTemplateManager(this, currentVehicle, postOptions);
            postTemplateManager.FillForm();
            postTemplateManager.Submit();
            SetMessage("Page: " + title);
        }

        /// <summary>
        /// Clicks the second button on the page, then reads the first leaflet popup's text. Both
        /// outcomes are only logged, and the load caused by the click drives the next step.
        /// </summary>
        private void _createPostingMap(String title, String body)
        {
            String latResult = EvaluateJavascript("$('#geocoder_lat')[0].value");
            String lngResult = EvaluateJavascript("$('#geocoder_lng')[0].value");
            String curLatResult = EvaluateJavascript("$('#curlat')[0].value");
            String curLngResult = EvaluateJavascript("$('#curlng')[0].value");

            String javascript = String.Format("document.getElementsByTagName('button')[1].click()");
            ExecuteJavascript(javascript);


            javascript = String.Format("document.getElementsByClassName('leaflet-popup-content')[0].innerText");
            String err = EvaluateJavascript(javascript);
            if (err == "undefined")
            {
                ConsoleLogger.Log("Map building: ok");
                return;
            }
            else if (err.Contains("We didn't find that address"))
            {
                ConsoleLogger.Log("Map building: " + err);
                return;
            }
        }

        /// <summary>
        /// When uploading is enabled and files exist, the images already shown are counted first. A
        /// count equal to the file count or to MaxImageCount presses done, and anything less
        /// uploads the whole set. For example, 5 files with 0 shown leads to an upload, a reload
        /// and then done. With uploading disabled or no files, done is pressed directly. Exceptions
        /// are logged only, so the flow waits on this page.
        /// </summary>
        private void _createPostingImage(String title, String body)
        {
            try
            {
                String javascript = String.Empty;

                PathToFiles = ImageProcessing.GetImagesToUpload();

                if (postOptions.uploadImage && PathToFiles.Length != 0)
                {
                    ImageProcessing.GetImageToUpload(0);
                    String result = EvaluateJavascript("$('div.imgwrap img').length");
                    int imageCount = 0;
                    Int32.TryParse(result, out imageCount);
                    if (PathToFiles.Length == imageCount || imageCount == MaxImageCount)
                    {
                        javascript = String.Format("$('form button.done.bigbutton').click()");
                        ExecuteJavascript(javascript);
                        SetMessage("Images Uploaded");
                    }
                    else
                    {
                        OnAirDebugLogger.Println("Modern Uploader Ready. Uploading images...");
                        
                        SetMessage("Modern Uploader Ready. Uploading images...");
                        UploadImages(PathToFiles);
                    }
                }
                else
                {
                    javascript = String.Format("$('form button.done.bigbutton').click()");
                    ExecuteJavascript(javascript);
                    SetMessage("Get page prewiew.");
                    SetMessage("Page: " + title);
                }
            }
            catch (Exception ex)
            {
                OnAirDebugLogger.Exception(ex);
            }
        }

        /// <summary>
        /// On the unpublished-draft preview, the first button on the page is clicked.
        /// </summary>
        private void _createPostingFinish(String title, String body)
        {
            String javascript = String.Empty;
            try
            {
                javascript = String.Format("document.getElementsByTagName('button')[0].click()");
                ExecuteJavascript(javascript);
            }
            catch (Exception ex)
            {
                LogController.AddError(ex);
            }
            SetMessage("Page: " + title);
        }

        /// <summary>
        /// Starts the mailbox check unless one is already running. When a link is found, its
        /// completion handler loads the link.
        /// </summary>
        private void _createPostingEmailVerification(String title, String body)
        {
            if (!backgroundWorkerEmailVerification.IsBusy)
            {
                backgroundWorkerEmailVerification.RunWorkerAsync();
                SetMessage("Page: " + title);
            }
        }

        /// <summary>
        /// jQuery triggers the click on every matched element, so every button inside a form on the
        /// page receives a click.
        /// </summary>
        private void _createPostingBillingOptions(String title, String body)
        {
            String javascript = String.Empty;

            javascript = String.Format("$('{0}').click()", "form button");
            ExecuteJavascript(javascript);

            SetMessage("Page: " + title);
        }

        /// <summary>
        /// Loads the card data for this vehicle from the server. Any country other than US selects
        /// the CA radio. Names, address and city have single quotes escaped, so O'Neil becomes
        /// O\'Neil. finishForm is clicked whether or not card data was loaded.
        /// </summary>
        private void _paymentForm(String title, String body)
        {
            String javascript = String.Empty;
            String error = String.Empty;

            PostingCCInfo ccInfo =
                PostingCCInfo.LoadCCInfo(Program.MainForm.formAuthorization.mcProfile.sDomen,
                Program.MainForm.formAuthorization.mcProfile.sUser,
                Program.MainForm.formAuthorization.mcProfile.sPass, currentVehicle.id);
            if (ccInfo != null)
            {
                if (ccInfo.cardCountry.ToUpper().Equals("US"))
                {
                    javascript = "document.getElementsByName('cardCountry').forEach(function(elem) { if(elem.value == 'US') { elem.click(); } })";
                }
                else
                {
                    javascript = "document.getElementsByName('cardCountry').forEach(function(elem) { if(elem.value == 'CA') { elem.click(); } })";
                }

                ExecuteJavascript(javascript);

                javascript = String.Format("document.getElementsByName('cardNumber')[0].value = '{0}'", ccInfo.cardNumber);
                ExecuteJavascript(javascript);

                javascript = String.Format("document.getElementsByName('cvNumber')[0].value = '{0}'", ccInfo.cvNumber);
                ExecuteJavascript(javascript);

                javascript = String.Format("document.getElementsByName('expMonth')[0].value = '{0}'", ccInfo.expMonth);
                ExecuteJavascript(javascript);

                javascript = String.Format("document.getElementsByName('expYear')[0].value = '{0}'", ccInfo.expYear);
                ExecuteJavascript(javascript);

                javascript = String.Format("document.getElementsByName('cardFirstName')[0].value = '{0}'", ccInfo.cardFirstName.Replace("'", "\\'"));
                ExecuteJavascript(javascript);

                javascript = String.Format("document.getElementsByName('cardLastName')[0].value = '{0}'", ccInfo.cardLastName.Replace("'", "\\'"));
                ExecuteJavascript(javascript);

                javascript = String.Format("document.getElementsByName('cardAddress')[0].value = '{0}'", ccInfo.cardAddress.Replace("'", "\\'"));
                ExecuteJavascript(javascript);

                javascript = String.Format("document.getElementsByName('cardCity')[0].value = '{0}'", ccInfo.cardCity.Replace("'", "\\'"));
                ExecuteJavascript(javascript);

                javascript = String.Format("document.getElementsByName('cardPostal')[0].value = '{0}'", ccInfo.cardPostal);
                ExecuteJavascript(javascript);

                javascript = String.Format("document.getElementsByName('cardState')[0].value = '{0}'", ccInfo.cardState);
                ExecuteJavascript(javascript);

                javascript = String.Format("document.getElementsByName('contactName')[0].value = '{0}'", ccInfo.contactName.Replace("'", "\\'"));
                ExecuteJavascript(javascript);

                javascript = String.Format("document.getElementsByName('contactPhone')[0].value = '{0}'", ccInfo.contactPhone);
                ExecuteJavascript(javascript);

                javascript = String.Format("document.getElementsByName('contactEmail')[0].value = '{0}'", ccInfo.contactEmail);
                ExecuteJavascript(javascript);
            }
            javascript = String.Format("document.getElementsByName('finishForm')[0].click()");
            ExecuteJavascript(javascript);
        }

        /// <summary>
        /// Keeps the body for payment-id parsing and starts the history save. Unlike the finish
        /// pages, this step does not mark the post done or update the grid.
        /// </summary>
        private void _paymentConfirmation(String title, String body)
        {
            bodyForSaveInHistory = body;
            SaveInHistory();
        }

        /// <summary>
        /// Marks the post done and updates the grid before the save starts. The save runs even if
        /// the grid update failed, because refreshRowInTable catches its own errors.
        /// </summary>
        private void _postingFinish(String title, String body)
        {
            postIsDone();
            bodyForSaveInHistory = body;

            SaveInHistory();
        }

        /// <summary>
        /// Same sequence as _postingFinish, for the paid flow's confirmation page.
        /// </summary>
        private void _paymentPostingFinish(String title, String body)
        {
            postIsDone();
            bodyForSaveInHistory = body;

            SaveInHistory();
        }
    }
}
