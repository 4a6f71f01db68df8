/*
 * Supplies the quote list for the home pages; HomeController gets it by injection.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace QuotesProj.Models
{
    public interface IHome
    {
        List<Quotes> Index();
    }
}
