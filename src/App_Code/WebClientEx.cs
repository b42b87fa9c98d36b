/*
 * Extends WebClient so that each HTTP request it creates carries this instance's cookie container
 * and user agent. Cookies set by one response are sent on later requests from the same instance,
 * and assigning a new container drops them. UserAgent defaults to an empty string.
 */
using System;
using System.Net;

namespace ZentaNor.App_Code
{
    class WebClientEx : WebClient 
    { 
        private CookieContainer cookieContainer = new  CookieContainer(); 
        public CookieContainer CookieContainer 
        { 
            get 
            { 
                return this.cookieContainer; 
            } 
            set 
            { 
                this.cookieContainer = value; 
            } 
        }

        private string userAgent = string.Empty;
        public string UserAgent
        {
            set 
            {
                userAgent = value;
            }
            get 
            {
                return userAgent;
            }
        }
        
        /// <summary>
        /// Requests that are not HttpWebRequest, such as those for file URIs, pass through
        /// unchanged.
        /// </summary>
        protected override WebRequest GetWebRequest(Uri address) 
        { 
            var request = base.GetWebRequest(address); 
            if(request is HttpWebRequest) 
            { 
                (request as HttpWebRequest).CookieContainer = this.CookieContainer;
                (request as HttpWebRequest).UserAgent = this.UserAgent;
            } 

            return request; 
        }
    }
}
