/*
 * Tests Printer by catching what the component class writes to the console. While an action runs,
 * Console output goes to a StringWriter. The captured text is then cut into jobs at each "PRINT "
 * or "PREVIEW " heading, and pages are counted by their "page " headings. The tests cover the
 * identity check at construction, the calls that make up one printed page, splitting a print into
 * jobs of twenty pages each with the licence before the first page, a preview that keeps the
 * queue, errors on empty or null input, hosting the component in a control, and
 * Tool.ConcatKeyAndValue.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CaiNiaoPrintEx.Tests
{
    /// <summary>
    /// Printer as the library joins it, read through what the component stand-in writes.
    /// </summary>
    public class PrinterTests
    {
        /// <summary>
        /// The identity is always valid. A null licence, the default, gives a printer with no
        /// licence.
        /// </summary>
        private static Printer NewPrinter(PrinterLicenseParameter license = null)
        {
            return new Printer(new PrinterIdentityParameter { AppKey = "k", Seller_ID = "s" }, license);
        }

        private static List<PrintContent> Waybills(int count)
        {
            // Only the codes are set: W1 to Wcount. For example, Waybills(45) gives W1 to W45.
            return Enumerable.Range(1, count).Select(i => new PrintContent { WaybillCode = "W" + i }).ToList();
        }

        /// <summary>
        /// Runs the action and returns the jobs written to standard output, each as its lines.
        /// </summary>
        private static List<List<string>> Jobs(Action action)
        {
            // The original writer is saved so that the finally block can restore it even when the
            // action throws. Without this, later tests would write into this StringWriter.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }

            List<List<string>> jobs = new List<List<string>>();
            // Console.WriteLine ends each line with Environment.NewLine, so splitting on it gives
            // one entry per written line. Blank entries are dropped.
            foreach (string line in output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
            {
                // The component writes its heading before any other line of a job, so jobs.Last()
                // always has a job to add to.
                if (line.StartsWith("PRINT ") || line.StartsWith("PREVIEW "))
                    jobs.Add(new List<string>());
                jobs.Last().Add(line);
            }
            return jobs;
        }

        private static int Pages(List<string> job)
        {
            // Page headings are written without an indent and recorded calls are indented by two
            // spaces, so calls are never counted. For example, "page 1: top …" and "page 2" count
            // as 2.
            return job.Count(line => line.StartsWith("page "));
        }

        [Fact]
        public void IdentityIsSentAndCheckedWhenThePrinterIsConstructed()
        {
            Printer printer = NewPrinter();
            printer.AddPrintContent(new PrintContent());
            // The identity call is recorded while no page is open, so it comes out unindented in
            // the first job written. Single() also checks that the preview wrote exactly one job.
            Assert.Contains("SET_PRINT_IDENTITY(AppKey=k&Seller_ID=s)", Jobs(printer.Preview).Single());

            // An empty AppKey makes the component's identity check return false, because a key
            // needs at least one character after "=". The constructor is expected to throw an
            // Exception carrying this message.
            Exception refused = Assert.Throws<Exception>(() => new Printer(new PrinterIdentityParameter { AppKey = "", Seller_ID = "s" }, null));
            Assert.Contains("设置菜鸟打印组件的身份信息失败", refused.Message);
            Assert.Throws<ArgumentNullException>(() => new Printer(null, null));
        }

        [Fact]
        public void PrintSendsEachPageAndEmptiesTheQueue()
        {
            PrintContent content = new PrintContent
            {
                ConsigneeName = "张三",
                WaybillCode = "W1",
                ShippingAddressCity = "杭州",
                SellerDefinitonContent = "备注",
                PrintSeviceContentList = new List<PrintSeviceContent>
                {
                    new PrintSeviceContent { Key = EPrintSeviceContent.保价金额, Value = "100" },
                    new PrintSeviceContent { Key = EPrintSeviceContent.代收金额, Value = "50" }
                },
                SellerDefinitonContents = new List<SellerDefinitonParameter>
                {
                    new SellerDefinitonParameter { Top = "1", Left = "2", Width = "3", Height = "4", Value = "文本" },
                    new SellerDefinitonParameter { PrintType = EPrintType.BarCode, Top = "1", Left = "2", Width = "3", Height = "4", Value = "B1" },
                    new SellerDefinitonParameter { PrintType = EPrintType.QRCode, Top = "1", Left = "2", Width = "3", Height = "4", Value = "Q1" },
                    new SellerDefinitonParameter { PrintType = EPrintType.Image, Top = "1", Left = "2", Width = "3", Height = "4", Value = "logo.png" }
                }
            };
            Printer printer = NewPrinter();
            printer.AddPrintContent(content);

            List<string> job = Jobs(printer.Print).Single();

            Assert.Equal("PRINT 菜鸟电子面单打印", job[0]);
            // These are the page settings used when no ini file sets them, the same defaults as in
            // SettingsTests: 0, 0, 100 and 180 mm.
            Assert.Contains("page 1: top 0mm, left 0mm, width 100mm, height 180mm", job);
            Assert.Contains("  SET_PRINT_MODE(CAINIAOPRINT_MODE, CP_CODE=&CONFIG=)", job);
            Assert.Contains("  SET_PRINT_COPIES(1)", job);
            Assert.Contains("  SET_PRINT_STYLEA(ali_waybill_cp_logo_up, PreviewOnly, 0)", job);
            // Sixteen field lines are expected even though the content sets only three fields, so
            // unset fields are sent too. The service line is excluded because its name also begins
            // with ali_waybill_.
            Assert.Equal(16, job.Count(line => line.StartsWith("  SET_PRINT_CONTENT(ali_waybill_") && !line.Contains("ali_waybill_service")));
            Assert.Contains("  SET_PRINT_CONTENT(ali_waybill_consignee_name, 张三)", job);
            Assert.Contains("  SET_PRINT_CONTENT(ali_waybill_shipping_address_city, 杭州)", job);
            // The service entries are joined as key=value pairs with ';', in list order.
            Assert.Contains("  SET_PRINT_CONTENT(ali_waybill_service, ali_waybill_serv_insure_amount=100;ali_waybill_serv_cod_amount=50)", job);
            Assert.Contains("  SET_PRINT_CONTENT(DefaultConfig, 备注)", job);
            Assert.Contains("  ADD_PRINT_TEXT(1, 2, 3, 4, 文本)", job);
            Assert.Contains("  ADD_PRINT_BARCODE(1, 2, 3, 4, 128A, B1)", job);
            Assert.Contains("  ADD_PRINT_BARCODE(1, 2, 3, 4, QRCode, Q1)", job);
            // The stretch style has to be on the line just before the image call. If the image
            // line were absent, IndexOf would give -1 and job[-2] would throw.
            int image = job.IndexOf("  ADD_PRINT_IMAGE(1, 2, 3, 4, logo.png)");
            Assert.Equal("  SET_PRINT_STYLE(Stretch, 2)", job[image - 1]);

            // The first Print emptied the queue, so a second Print is expected to throw.
            Assert.Throws<Exception>(() => printer.Print());
        }

        [Fact]
        public void PrintSendsJobsOfTwentyPagesEachAfterTheLicense()
        {
            Printer printer = NewPrinter(new PrinterLicenseParameter { CompanyName = "c", License = "l", LicenseA = "a", LicenseB = "b" });
            printer.AddPrintContent(Waybills(45));

            List<List<string>> jobs = Jobs(printer.Print);

            // 45 contents in jobs of at most twenty pages give 20, 20 and then 5.
            Assert.Equal(new[] { 20, 20, 5 }, jobs.Select(Pages));
            foreach (List<string> job in jobs)
            {
                int license = job.IndexOf("SET_LICENSES(c, l, a, b)");
                // The licence must come after the heading at index 0 and no later than the first
                // page heading. A missing licence gives -1, which fails the range. The licence
                // appears in every job because the component clears its recorded calls after
                // writing each job.
                Assert.InRange(license, 1, job.FindIndex(line => line.StartsWith("page 1: ")));
            }
            // The last content queued, W45, is expected in the third job.
            Assert.Contains("  SET_PRINT_CONTENT(ali_waybill_waybill_code, W45)", jobs[2]);
        }

        [Fact]
        public void PreviewShowsAllContentsInOneJobAndKeepsTheQueue()
        {
            Printer printer = NewPrinter();
            printer.AddPrintContent(Waybills(25));

            List<string> preview = Jobs(printer.Preview).Single();

            Assert.StartsWith("PREVIEW ", preview[0]);
            Assert.Equal(25, Pages(preview));
            // After the preview all 25 contents are still queued, so Print splits them into 20 and
            // 5.
            Assert.Equal(new[] { 20, 5 }, Jobs(printer.Print).Select(Pages));
        }

        [Fact]
        public void EmptyQueueAndNullContentThrow()
        {
            Printer printer = NewPrinter();

            Assert.Throws<Exception>(() => printer.Print());
            Assert.Throws<Exception>(() => printer.Preview());
            // Both overloads reject null with ArgumentNullException rather than the plain
            // Exception thrown for an empty queue.
            Assert.Throws<ArgumentNullException>(() => printer.AddPrintContent((PrintContent)null));
            Assert.Throws<ArgumentNullException>(() => printer.AddPrintContent((List<PrintContent>)null));
        }

        [Fact]
        public void ControlOnAFormHostsTheComponent()
        {
            using (Form form = new Form())
            {
                CaiNiaoPrinter control = new CaiNiaoPrinter();
                form.Controls.Add(control);

                // The hosted component is expected to be a child of the control and to fill it.
                Assert.Same(control, control.Printer.Parent);
                Assert.Equal(DockStyle.Fill, control.Printer.Dock);
            }
        }

        [Fact]
        public void ConcatKeyAndValueJoinsPairs()
        {
            // Arguments are taken as key, value, key, value, and each pair is joined by '=' with
            // '&' between pairs.
            Assert.Equal("a=1&b=2", Tool.ConcatKeyAndValue("a", "1", "b", "2"));
        }
    }
}
