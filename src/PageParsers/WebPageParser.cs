using System;
using System.Text.RegularExpressions;
using Evrifen.Teamcity.Loggers;
using HtmlAgilityPack;
using NLog;
using OpenQA.Selenium;
using OpenQA.Selenium.Support.UI;
using Common.SharedObject;

namespace Common.PageParsers
{
    public abstract class WebPageParser
    {
        #region Properties

        protected HtmlNode PageResult;
        protected ContributionMoviesProvider Provider;
        protected static readonly IProviderLogger Logger = new TeamcityLogger(LogManager.GetCurrentClassLogger());

        #endregion

        #region Methods

        public abstract void Parse();

        protected virtual void LoadPage(IWebDriver driver, string ulr)
        {
            driver.Url = ulr;
            WaitAllThingsLoaded(driver);
            SetPageResult(driver);
        }

        protected void SetPageResult(IWebDriver driver)
        {
            var doc = new HtmlDocument();
            var pageSource = driver.PageSource;
            pageSource = Regex.Replace(pageSource, @"<tr[^>]*>(?:(?!<\/?tr>|<\/tbody>|<\/table>).)*?(?=<tr[^>]*>|<\/tbody>|<\/table>)", @"$&</tr>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            doc.LoadHtml(pageSource);
            if (doc.DocumentNode == null)
            {
                return;
            }

            var results = doc.DocumentNode.SelectSingleNode("//body");
            PageResult = doc.DocumentNode;
        }

        protected abstract void WaitAllThingsLoaded(IWebDriver driver);

        protected void WaitAllThingsLoaded(IWebDriver driver, string xpath)
        {
            var result = By.XPath(xpath);

            try
            {
                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementExists(result));
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        #endregion
    }
}
