/*
 * Checks OnlineOP's helpers on zero-padded reply buffers: the text is recovered from its padding,
 * and a header line plus a Base64 line decodes to the original bytes.
 */
using System;
using System.Text;
using OBMEVAN.Interactive;
using Xunit;

namespace OBMEVAN.Tests.Interactive
{
    public class OnlineOPTests
    {
        [Fact]
        public void GetDataBuffer_cuts_the_reply_at_its_run_of_nuls()
        {
            byte[] reply = new byte[64];
            byte[] text = Encoding.UTF8.GetBytes("Pin,Name\r\n1\0\0,A");
            Array.Copy(text, reply, text.Length);
            // The NULs inside the text are kept, and only the trailing padding is dropped.
            Assert.Equal("Pin,Name\r\n1\0\0,A", Encoding.UTF8.GetString(OnlineOP.GetDataBuffer(reply)));
        }

        [Fact]
        public void ConvertToBase64_gives_back_the_templates_bytes()
        {
            byte[] template = { 1, 2, 3, 250 };
            byte[] reply = new byte[128];
            byte[] text = Encoding.UTF8.GetBytes("Size,Template\r\n" + Convert.ToBase64String(template) + "\r\n");
            Array.Copy(text, reply, text.Length);
            Assert.Equal(template, OnlineOP.ConvertToBase64(reply));
            // An all-zero reply yields null rather than an empty array.
            Assert.Null(OnlineOP.ConvertToBase64(new byte[16]));
        }
    }
}
