/*
 * Header options for user information, company logo and skipping this page's header; IBuilder
 * returns to IPdfBuilder.
 */
using FluentPDF.Common;
using FluentPDF.File;

namespace FluentPDF.Settings.Header
{
    public interface IHeaderSettings : IBuilder<IPdfBuilder>, IFluentInterface
    {
        IHeaderSettings UserInformationVisible(bool isUserInformationVisible);
        IHeaderSettings CompanyLogoIsVisible(bool isCompanyLogoInHeader);
        IHeaderSettings SkipHeaderThisPage();
    }
}
