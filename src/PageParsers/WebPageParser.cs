/*
 * Base for page parsers that drive a Selenium browser. LoadPage navigates, waits through the
 * subclass's WaitAllThingsLoaded, then parses the page source into PageResult for Parse to read.
 */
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

        protected virtual void LoadPage(IWebDriver driver, string url)
        {
            driver.Url = url;
            WaitAllThingsLoaded(driver);
            SetPageResult(driver);
        }

        protected void SetPageResult(IWebDriver driver)
        {
            var doc = new HtmlDocument();
            var pageSource = driver.PageSource;
            // Closes unclosed table rows before parsing. A <tr> whose content runs to the next
            // <tr>, </tbody> or </table> gets </tr> appended, so <tr><td>a<tr><td>b</table>
            // becomes <tr><td>a</tr><tr><td>b</tr></table>, and rows that are already closed stay
            // unchanged.
            pageSource = Regex.Replace(pageSource, @"<tr[^>]*>(?:(?!<\/?tr>|<\/tbody>|<\/table>).)*?(?=<tr[^>]*>|<\/tbody>|<\/table>)", @"$&</tr>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            doc.LoadHtml(pageSource);
            if (doc.DocumentNode == null)
            {
                return;
            }

            PageResult = doc.DocumentNode;
        }

        protected abstract void WaitAllThingsLoaded(IWebDriver driver);

        protected void WaitAllThingsLoaded(IWebDriver driver, string xpath)
        {
            var locator = By.XPath(xpath);

            try
            {
                // Waits up to 20 seconds for the XPath element. A timeout is only logged, so
                // loading goes on with whatever has rendered.
                new WebDriverWait(driver, TimeSpan.FromSeconds(20)).Until(ExpectedConditions.ElementExists(locator));
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        #endregion
    }
}
