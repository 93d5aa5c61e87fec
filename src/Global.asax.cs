/*
 * Application startup hook for the web application; Application_Start runs no code.
 */
using System;
using System.Web;

namespace DinamicDDL
{
    public class Global : System.Web.HttpApplication
    {

        protected void Application_Start(object sender, EventArgs e)
        {

        }

    }
}
