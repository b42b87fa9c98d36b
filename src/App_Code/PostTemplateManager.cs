/*
 * Turns one inventory vehicle plus posting options into a series of jQuery snippets that the
 * parent CefSharp control runs against the listing form loaded in its browser. FillForm calls one
 * private setter per form field in a fixed sequence. Each setter builds its script from the
 * vehicle, passes free text through EscapeJs and wraps the call in its own try, so a failing field
 * is skipped and the rest still get filled. Condition, colour, body, drive, fuel and transmission
 * text is turned into the form's option codes through static dictionaries built once by the static
 * constructor. Submit is a separate call made after FillForm on the same page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ZentaNor.App_Code
{
    class PostTemplateManager
    {
        /// <summary>
        /// Set once by the constructor and read by every setter: the vehicle supplies field values,
        /// the options decide map, reply and submit behaviour, and the control runs or evaluates
        /// the scripts.
        /// </summary>
        Vehicle _currentVehicle;
        PostingOptions _postOptions;
        UC_PostContainer_CefSharp _parentControl;

        # region maps

        /// <summary>
        /// Lookup tables from inventory text to form option codes; all are static, shared by every
        /// instance, and use the default case-sensitive string comparer, so a value that differs
        /// only in letter case finds no entry.
        /// </summary>
        static Dictionary<string, int> autoTitlesMap = new Dictionary<string, int>();

        static Dictionary<string, string> conditionsMap = new Dictionary<string, string>();

        static Dictionary<string, int> exteriorsMap = new Dictionary<string, int>();

        static Dictionary<string, int> bodiesMap = new Dictionary<string, int>();

        static Dictionary<string, int> drivesMap = new Dictionary<string, int>();

        static Dictionary<string, int> fuelTypesMap = new Dictionary<string, int>();

        static Dictionary<string, int> transmissionsMap = new Dictionary<string, int>();

        #endregion

        /// <summary>
        /// Runs once before the type is first used and fills every map; Dictionary.Add throws on a
        /// repeated key, so a duplicate entry in any prepare method makes the type initializer fail
        /// and the class unusable.
        /// </summary>
        static PostTemplateManager()
        {
            prepareAutotitlesMap();

            prepareConditionsMap();

            prepareExteriorsMap();

            prepareBodiesMap();

            prepareDrivesMap();

            prepareFuelTypesMap();

            prepareTransmissionsMap();
        }

        /// <summary>
        /// Several states share a code: NEW, USED and CERTIFIED PRE-OWNED all give 1, SALVAGE gives
        /// 2, and OTHER, a dash or an empty state give 3.
        /// </summary>
        private static void prepareAutotitlesMap()
        {
            autoTitlesMap.Add("SALVAGE", 2);
            autoTitlesMap.Add("OTHER", 3);
            autoTitlesMap.Add("NEW", 1);
            autoTitlesMap.Add("USED", 1);
            autoTitlesMap.Add("CERTIFIED PRE-OWNED", 1);
            autoTitlesMap.Add("-", 3);
            autoTitlesMap.Add("", 3);
        }

        /// <summary>
        /// Keys are upper case and the values are already strings in the form's own text; POOR and
        /// NOT APPLICABLE share 60, and the long GOOD variant shares 40 with GOOD.
        /// </summary>
        private static void prepareConditionsMap()
        {
            conditionsMap.Add("NEW", "10");
            conditionsMap.Add("EXCELLENT", "30");
            conditionsMap.Add("GOOD", "40");
            conditionsMap.Add("AVERAGE", "50");
            conditionsMap.Add("POOR", "60");
            conditionsMap.Add("NOT APPLICABLE", "60");
            conditionsMap.Add("GOOD (WITH FULL SERVICE HISTORY)", "40");
        }

        private static void prepareExteriorsMap()
        {
            exteriorsMap.Add("-", 0);
            exteriorsMap.Add("black", 1);
            exteriorsMap.Add("blue", 2);
            exteriorsMap.Add("brown", 20);
            exteriorsMap.Add("green", 3);
            exteriorsMap.Add("gray", 4);
            exteriorsMap.Add("orange", 5);
            exteriorsMap.Add("purple", 6);
            exteriorsMap.Add("red", 7);
            exteriorsMap.Add("silver", 8);
            exteriorsMap.Add("white", 9);
            exteriorsMap.Add("yellow", 10);
            exteriorsMap.Add("custom", 11);
        }

        private static void prepareBodiesMap()
        {
            bodiesMap.Add("-", 0);
            bodiesMap.Add("bus", 1);
            bodiesMap.Add("convertible", 2);
            bodiesMap.Add("coupe", 3);
            bodiesMap.Add("hatchback", 4);
            bodiesMap.Add("mini-van", 5);
            bodiesMap.Add("offroad", 6);
            bodiesMap.Add("pickup", 7);
            bodiesMap.Add("sedan", 8);
            bodiesMap.Add("truck", 9);
            // SUV is the only upper-case key in this map, so an inventory value of suv finds no
            // entry.
            bodiesMap.Add("SUV", 10);
            bodiesMap.Add("wagon", 11);
            bodiesMap.Add("van", 12);
            bodiesMap.Add("other", 13);
        }

        private static void prepareDrivesMap()
        {
            drivesMap.Add("-", 0);
            drivesMap.Add("fwd", 1);
            drivesMap.Add("rwd", 2);
            drivesMap.Add("4wd", 3);
        }

        private static void prepareFuelTypesMap()
        {
            // Many spellings collapse onto a few codes: gasoline variants give 1, diesel variants
            // 2, hybrids and mixed electric types 3, electric 4, and a dash, other and alternative
            // fuels 6. Keys are lower case, flex fuel gives 1 while flexible gives 6, and
            // gas/gasoline goes to 6 rather than with gas.
            fuelTypesMap.Add("-", 6);
            fuelTypesMap.Add("gas", 1);
            fuelTypesMap.Add("gasoline", 1);
            fuelTypesMap.Add("gasoline fuel", 1);
            fuelTypesMap.Add("gasoline petrol", 1);
            fuelTypesMap.Add("petrol", 1);
            fuelTypesMap.Add("premium gasoline", 1);
            fuelTypesMap.Add("regular gasoline", 1);
            fuelTypesMap.Add("gasoline/e85", 1);
            fuelTypesMap.Add("regular unleaded", 1);
            fuelTypesMap.Add("premium unleaded", 1);
            fuelTypesMap.Add("flex fuel", 1);
            fuelTypesMap.Add("diesel", 2);
            fuelTypesMap.Add("biodiesel", 2);
            fuelTypesMap.Add("diesel fuel", 2);
            fuelTypesMap.Add("tdi clean diesel", 2);
            fuelTypesMap.Add("hybrid", 3);
            fuelTypesMap.Add("hybrid fuel", 3);
            fuelTypesMap.Add("hybrid gas/electric", 3);
            fuelTypesMap.Add("diesel/electric", 3);
            fuelTypesMap.Add("gas/electric", 3);
            fuelTypesMap.Add("gas/electric hybrid", 3);
            fuelTypesMap.Add("gasoline hybrid", 3);
            fuelTypesMap.Add("plug-in/gas", 3);
            fuelTypesMap.Add("electric", 4);
            fuelTypesMap.Add("other", 6);
            fuelTypesMap.Add("natural gas", 6);
            fuelTypesMap.Add("hydrogen", 6);
            fuelTypesMap.Add("flexible", 6);
            fuelTypesMap.Add("propane", 6);
            fuelTypesMap.Add("cng", 6);
            fuelTypesMap.Add("gas/gasoline", 6);
        }

        private static void prepareTransmissionsMap()
        {
            // A dash and an empty string both give 3, the same code as semi-auto.
            transmissionsMap.Add("-", 3);
            transmissionsMap.Add("", 3);
            transmissionsMap.Add("manual", 1);
            transmissionsMap.Add("automatic", 2);
            transmissionsMap.Add("semi-auto", 3);
        }

        public PostTemplateManager(
            UC_PostContainer_CefSharp parentControl,
            Vehicle currentVehicle,
            PostingOptions postOptions)
        {
            _currentVehicle = currentVehicle;
            _postOptions = postOptions;
            _parentControl = parentControl;
        }

        /// <summary>
        /// Pushes every field in one pass. Setters that test a vehicle value first leave the field
        /// untouched when that value is empty, and select-based setters send .change() so page
        /// handlers react as if the option had been picked. setShowOnMap reads the live checkbox
        /// before toggling it, so a second FillForm on the same page does not flip the map state
        /// back.
        /// </summary>
        public void FillForm()
        {
            this.setPostingTitle();

            this.setPrice();
            
            this.setPostalCode();
            
            this.setGeographicArea();

            this.setPostingBody();

            this.setPONumber();

            this.setAutoTitleStatus();
            
            this.setYear();
            
            this.setMakeAndModel();
            
            this.setPostOptions();
            
            this.setShowOnMap();

            // _______________________AUTO
            this.setMileage();

            this.setVin();

            this.setTransmission();

            this.setCondition();

            // ________________________CONTACTS
            this.setContacts();

            // ________________________REGULAR
            this.setAutoPaint();

            this.setAutoBodyType();

            this.setAutoDriveTrain();

            this.setAutoFuelType();
            
            this.setAutoTransmission();

            this.setAutoCylinders();
            
            this.setAutoSize();
        }

        private void setPONumber()
        {
            try
            {
                // The vehicle id goes into the element with id PONumber; as in most setters, any
                // script failure is swallowed so the remaining fields still fill.
                var js = String.Format("$('#{0}').val('{1}')", "PONumber", EscapeJs(_currentVehicle.id));
                _parentControl.ExecuteJavascript(js);
            }
            catch 
            { 
            }
        }

        public void Submit()
        {
            this.clickOnSubmitButton();
        }

        /// <summary>
        /// Prepares any value for placement inside a single-quoted JavaScript string literal in the
        /// generated scripts. Convert.ToString turns null into an empty string, and each character
        /// that would end the literal or break the line is replaced by its escape sequence.
        /// </summary>
        private static string EscapeJs(object value)
        {
            var text = Convert.ToString(value) ?? string.Empty;
            var sb = new StringBuilder(text.Length);
            foreach (var c in text)
            {
                switch (c)
                {
                    case '\\': sb.Append("\\\\"); break;
                    case '\'': sb.Append("\\'"); break;
                    case '"': sb.Append("\\\""); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\n': sb.Append("\\n"); break;
                    // U+2028 and U+2029 count as line terminators in JavaScript source, so left
                    // raw they would split the literal just as a newline would.
                    case '\u2028': sb.Append("\\u2028"); break;
                    case '\u2029': sb.Append("\\u2029"); break;
                    default:
                        if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        private void setPostingTitle()
        {
            try
            {
                // Apostrophes in the title are first replaced by the HTML entity &#39;, so the
                // form receives the entity text and EscapeJs no longer sees a quote; a null title
                // throws on Replace and the field is skipped.
                var js = String.Format("$('input[name=PostingTitle]').val('{0}')", EscapeJs(_currentVehicle.title_full.Replace("'", "&#39;")));
                _parentControl.ExecuteJavascript(js);
            }
            catch { }
        }

        private void setPrice()
        {
            try
            {
                var js = String.Format("$('input[name=price]').val('{0}')", EscapeJs(_currentVehicle.price));
                _parentControl.ExecuteJavascript(js);
            }
            catch { }
        }

        private void setPostalCode()
        {
            try
            {
                var js = String.Format("$('input[name=postal]').val('{0}')", EscapeJs(_currentVehicle.postalcodeMap));
                _parentControl.ExecuteJavascript(js);
            }
            catch { }
        }

        private void setGeographicArea()
        {
            try
            {
                var js = String.Format("$('input[name=GeographicArea]').val('{0}')", EscapeJs(_currentVehicle.location.Replace("'", "&#39;")));
                _parentControl.ExecuteJavascript(js);
            }
            catch { }
        }

        private void setPostingBody()
        {
            try
            {
                // Carriage returns and line feeds are deleted, not replaced by spaces, so a body
                // of "Line one", CR LF, "Line two" arrives as Line oneLine two.
                string vehiclePostBody = Regex.Replace(_currentVehicle.body, @"[\r\n]", "");

                vehiclePostBody = vehiclePostBody.Replace("'", "&#39;");

                var js = String.Format("$('textarea[name=PostingBody]').val('{0}')", EscapeJs(vehiclePostBody));
                _parentControl.ExecuteJavascript(js);
            }
            catch { }
        }

        private void setAutoTitleStatus()
        {
            try
            {
                // Looks up the state by exact, case-sensitive key; when no key matches,
                // FirstOrDefault returns a default pair whose Value is 0.
                var titleValue = autoTitlesMap.Where(x => x.Key == _currentVehicle.state).FirstOrDefault().Value;
                // The map never holds 0, so 0 marks a miss and falls back to 1; for example a
                // state of Used (not USED) ends up as 1.
                if (titleValue == 0) titleValue = 1;
                var js = String.Format("$('select[name=auto_title_status]').val('{0}')", titleValue);
                _parentControl.ExecuteJavascript(js);
            }
            catch { }
        }

        private void setYear()
        {
            try
            {
                var js = String.Format("$('select[name=auto_year]').val('{0}')", _currentVehicle.year);
                _parentControl.ExecuteJavascript(js);
            }
            catch { }
        }

        private void setMakeAndModel()
        {
            try
            {
                // Make and model are joined with one space after each has its apostrophes turned
                // into &#39;; a null make or model throws and leaves the field unchanged.
                var js = String.Format(
                    "$('input[name=auto_make_model]').val('{0}')",
                    EscapeJs(_currentVehicle.make.Replace("'", "&#39;") + " " + _currentVehicle.model.Replace("'", "&#39;")));
                _parentControl.ExecuteJavascript(js);
            }
            catch { }
        }

        // OPTIONS
        private void setPostOptions()
        {
            // These clicks are sent without reading the element's current state: see_my_other is
            // clicked when the vehicle asks for more ads by the user, and the element with id A
            // when e-mail reply is turned off.
            var js = string.Empty;
            if (_currentVehicle.moreAdsByThisUser)
            {
                try
                {
                    js = String.Format("$('#{0}').click()", "see_my_other");
                    _parentControl.ExecuteJavascript(js);
                }
                catch { }
            }

            if (!_postOptions.emailReply)
            {
                try
                {
                    js = String.Format("$('#{0}').click()", "A");
                    _parentControl.ExecuteJavascript(js);
                }
                catch { }
            }
        }

        private void setShowOnMap()
        {
            var js = String.Empty;
            // EvaluateJavascript returns the checkbox state as text, which is compared after
            // lower-casing and trimming.
            var isChecked = _parentControl.EvaluateJavascript("document.getElementById('wantamap').checked");
            // Clicks only when the page and the option disagree: checked with showMap false, or
            // unchecked with showMap true, so a matching state is left alone.
            if (isChecked.ToLower().Trim() == "true" && _postOptions.showMap == false
                || isChecked.ToLower().Trim() == "false" && _postOptions.showMap == true)
            {
                // state changed
                try
                {
                    js = String.Format("$('#{0}').click()", "wantamap");
                    _parentControl.ExecuteJavascript(js);
                }
                catch { }
            }
            // Street, city and region are written only when the map is wanted; each uses its own
            // try, so a null cross street skips that one field and still lets city and region
            // through.
            if (_postOptions.showMap)
            {
                // xstreet0

                try
                {
                    js = String.Format("$('#{0}').val('{1}')"
                        , "xstreet0"
                        , EscapeJs(_currentVehicle.xstreet0Map.Replace("'", "&#39;")));
                    _parentControl.ExecuteJavascript(js);
                }
                catch { }

                // xstreet1

                try
                {
                    js = String.Format("$('#{0}').val('{1}')"
                        , "xstreet1"
                        , EscapeJs(_currentVehicle.xstreet1Map.Replace("'", "&#39;")));
                    _parentControl.ExecuteJavascript(js);
                }
                catch { }

                //city
                try
                {
                    js = String.Format("$('#{0}').val('{1}')"
                        , "city"
                        , EscapeJs(_currentVehicle.cityMap.Replace("'", "&#39;")));
                    _parentControl.ExecuteJavascript(js);
                }
                catch { }

                //region
                try
                {
                    js = String.Format("$('#{0}').val('{1}')"
                        , "region"
                        , EscapeJs(_currentVehicle.regionMap.Replace("'", "&#39;")));
                    _parentControl.ExecuteJavascript(js);
                }
                catch { }
            }
        }

        private void clickOnSubmitButton()
        {
            // When editTemplate is true the form is filled but never submitted.
            if (_postOptions.editTemplate != true)
            {
                try
                {
                    // jQuery triggers a click on every button element inside any form on the page,
                    // not only the first.
                    var js = String.Format("$('{0}').click()", "form button");
                    _parentControl.ExecuteJavascript(js);
                }
                catch { }
            }
        }

        private void setContacts()
        {
            var js = String.Empty;

            // Phone and text permission are separate clicks made only when the matching vehicle
            // flag is set; the phone number and contact name are written every time, with the
            // name's apostrophes turned into &#39;.
            if (_currentVehicle.contactByPhone)
            {
                // ________________________SET CALLS
                try
                {
                    js = String.Format("$('#{0}').click()", "contact_phone_ok");
                    _parentControl.ExecuteJavascript(js);
                }
                catch { }
            }

            if (_currentVehicle.contactByText)
            {
                // ________________________SET MESSAGES

                try
                {
                    js = String.Format("$('#{0}').click()", "contact_text_ok");
                    _parentControl.ExecuteJavascript(js);
                }
                catch { }
            }

            // ________________________SET SELLER PHONE

            try
            {
                js = String.Format("$('#{0}').val('{1}')", "contact_phone", EscapeJs(_currentVehicle.customPhone));
                _parentControl.ExecuteJavascript(js);
            }
            catch (Exception) { }

            // ________________________SET DEALER NAME

            try
            {
                js = String.Format("$('#{0}').val('{1}')", "contact_name", EscapeJs(_currentVehicle.customContactName.Replace("'", "&#39;")));
                _parentControl.ExecuteJavascript(js);
            }
            catch (Exception) { }
        }

        private void setCondition()
        {
            var js = string.Empty;
            try
            {
                var conditionValue = string.Empty;
                // A condition with no map entry yields a null Value, which String.Format writes as
                // an empty string, so the select receives val('') before .change() fires its
                // handlers.
                conditionValue = conditionsMap.Where(x => x.Key == _currentVehicle.condition).FirstOrDefault().Value;

                js = String.Format("$('select[name=condition]').val('{0}').change()", conditionValue);
                _parentControl.ExecuteJavascript(js);
            }
            catch { }
        }

        private void setTransmission()
        {
            var js = string.Empty;

            // Matching is a case-insensitive substring test, so Automatic and 6-Speed Manual both
            // match; a value containing both words, such as Automated Manual, clicks manual and
            // then auto.
            if (_currentVehicle.transmission != null
                && _currentVehicle.transmission.ToUpper().IndexOf("MANUAL") > -1)
            {
                try
                {
                    js = String.Format("$('#{0}').click()", "auto_trans_manual");
                    _parentControl.ExecuteJavascript(js);
                }
                catch { }
            }

            if (_currentVehicle.transmission != null
                && _currentVehicle.transmission.ToUpper().IndexOf("AUTO") > -1)
            {
                try
                {
                    js = String.Format("$('#{0}').click()", "auto_trans_auto");
                    _parentControl.ExecuteJavascript(js);
                }
                catch { }
            }

        }

        private void setVin()
        {
            var js = string.Empty;

            // VIN and mileage are written only when non-null and non-empty, otherwise whatever the
            // form already holds stays as it is.
            if (_currentVehicle.vin != null && _currentVehicle.vin != "")
            {
                try
                {
                    js = String.Format("$('input[name=auto_vin]').val('{0}')", EscapeJs(_currentVehicle.vin));
                    _parentControl.ExecuteJavascript(js);
                }
                catch { }
            }
        }

        private void setMileage()
        {
            var js = string.Empty;

            if (_currentVehicle.mileage != null && _currentVehicle.mileage != "")
            {
                try
                {
                    js = String.Format("$('input[name=auto_miles]').val('{0}')", EscapeJs(_currentVehicle.mileage));
                    _parentControl.ExecuteJavascript(js);
                }
                catch { }
            }
        }

        private void setAutoPaint()
        {
            var js = string.Empty;
            try
            {
                // The map indexer throws KeyNotFoundException for an unknown or differently cased
                // colour, and a null colour throws ArgumentNullException; both are caught, leaving
                // the select as it was. There is no empty-string check here, but an empty colour
                // also misses the map and is skipped the same way.
                js = String.Format("$('select[name=auto_paint]').val('{0}').change()", exteriorsMap[_currentVehicle.autoPaint]);
                _parentControl.ExecuteJavascript(js);
            }
            catch { }
        }

        private void setAutoBodyType()
        {
            var js = string.Empty;
            // An empty body type is skipped outright; any other value must match a key exactly,
            // for example sedan gives 8 while Sedan throws and is caught.
            if (_currentVehicle.autoBodyType != "")
            {
                try
                {
                    js = String.Format("$('select[name=auto_bodytype]').val('{0}').change()", bodiesMap[_currentVehicle.autoBodyType]);
                    _parentControl.ExecuteJavascript(js);
                }
                catch { }
            }
        }

        private void setAutoDriveTrain()
        {
            var js = string.Empty;
            if (_currentVehicle.autoDriveTrain != "")
            {
                try
                {
                    // Drive keys are lower-case abbreviations, so a value such as FWD finds no
                    // entry and the select is left unchanged.
                    js = String.Format("$('select[name=auto_drivetrain]').val('{0}').change()", drivesMap[_currentVehicle.autoDriveTrain]);
                    _parentControl.ExecuteJavascript(js);
                }
                catch { }
            }
        }

        private void setAutoFuelType()
        {
            var js = string.Empty;
            if (_currentVehicle.autoFuelType != "")
            {
                try
                {
                    js = String.Format("$('select[name=auto_fuel_type]').val('{0}').change()", fuelTypesMap[_currentVehicle.autoFuelType]);
                    _parentControl.ExecuteJavascript(js);
                }
                catch { }
            }
        }

        private void setAutoTransmission()
        {
            var js = string.Empty;
            if (_currentVehicle.autoTransmission != "")
            {
                try
                {
                    // Uses the separate autoTransmission value and select, independent of the
                    // transmission text that setTransmission matches by substring.
                    js = String.Format("$('select[name=auto_transmission]').val('{0}').change()", transmissionsMap[_currentVehicle.autoTransmission]);
                    _parentControl.ExecuteJavascript(js);
                }
                catch { }
            }
        }

        private void setAutoCylinders()
        {
        }

        private void setAutoSize()
        {
        }

    }
}
