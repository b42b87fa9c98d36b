/*
 * Reads an account postings page and turns each active posting into a ReportItem. Every row of the
 * postings table is checked; only rows whose status text contains "Active" are used. Fields come
 * from cells picked by exact class value, price and dates are cut out by regular expressions, and
 * the type is what remains of the area cell after removing area and subtype text. Items are
 * appended to the caller's list, which is never cleared.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using ZentaNor.App_Code;
using HtmlAgilityPack;

namespace ZentaNor
{
    public class ReportsHelper
    {
        public static void ParseDoc(HtmlDocument doc, List<ReportItem> reportItems)
        {
            // SelectNodes returns null when no row matches, so a page without the table adds
            // nothing.
            var nodeReportTable = doc.DocumentNode.SelectNodes("//table[contains(@class, 'accthp_postings')]//tr");

            if (nodeReportTable != null)
            {
                foreach (var row in nodeReportTable)
                {
                    // Rows without this status cell, such as header rows, are skipped.
                    var nodestatus = row.SelectSingleNode(".//td[@class='status Z']//small");
                    if (nodestatus != null && nodestatus.InnerText.Contains("Active"))
                    {
                        ReportItem item = new ReportItem();

                        // Only the subtype and type cells are null-checked; title, link, area,
                        // date and id cells must exist in every active row.
                        var nodeTitle = row.SelectSingleNode(".//td[@class='title Z']");
                        var nodeLink = nodeTitle.SelectSingleNode(".//a");
                        var nodeArea = row.SelectSingleNode(".//td[@class='areacat Z']//b");
                        var nodeType = row.SelectSingleNode(".//td[@class='areacat Z']");
                        var nodeSubType = row.SelectSingleNode(".//td[@class='areacat Z']//small");
                        var nodePostedDate = row.SelectSingleNode(".//td[@class='dates posteddate Z']");
                        var nodeId = row.SelectSingleNode(".//td[@class='postingID Z']");


                        var status = nodestatus.InnerText;
                        // Takes the first "$" followed by up to 12 digits in the decoded title,
                        // e.g. "Sofa - $250" gives "$250"; no match gives an empty string.
                        var price = Regex.Match(WebUtility.HtmlDecode(nodeTitle.InnerText), @"(\$[\d]{1,12})").Groups[0].Value;
                        var subtype = nodeSubType != null ? nodeSubType.InnerText : "";
                        var title = nodeLink.InnerText;
                        var link = nodeLink.Attributes["href"].Value;
                        var area = nodeArea.InnerText;
                        // Keeps only digits, e.g. "ID: 12345" gives "12345".
                        var id = Regex.Replace(nodeId.InnerText, "[^0-9]", "");

                        // E.g. cell text "sfo furniture by owner" with area "sfo" and subtype "by
                        // owner" leaves "furniture"; Replace removes every occurrence.
                        string type = string.Empty;
                        if (nodeType != null)
                        {
                            type = nodeType.InnerText;
                            if (area != string.Empty)
                            {
                                type = type.Replace(area, "");
                            }
                            if (subtype != string.Empty)
                            {
                                type = type.Replace(subtype, "");
                            }
                            type = type.Trim();
                        }

                        /* FIND DATES */
                        var posted_date = Regex.Match(nodePostedDate.InnerText, @"([0-9]{2} (Jan|Feb|Mar|Apr|May|Jun|Jul|Aug|Sep|Oct|Nov|Dec) [0-9]{4} [0-9]{2}:[0-9]{2})").Groups[0].Value;
                        // The character class skips any run of spaces or characters of an encoded
                        // non-breaking space; group 1 holds just the date, empty when the posting
                        // was never renewed.
                        var renew_date = Regex.Match(nodePostedDate.InnerText, @"renewed[ &nbsp;]*([0-9]{2} (Jan|Feb|Mar|Apr|May|Jun|Jul|Aug|Sep|Oct|Nov|Dec) [0-9]{4} [0-9]{2}:[0-9]{2})").Groups[1].Value;

                        item.status = status;
                        item.title = title;
                        item.link = link;
                        item.price = price;
                        item.region_abb = area;
                        item.post_type = type;
                        item.post_date = posted_date;
                        item.renew_date = renew_date;
                        item.post_id = id;

                        reportItems.Add(item);
                    }
                }
            }
        }
    }
}
