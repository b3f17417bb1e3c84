/*
 * Checks that FullMessage writes the outer exception and then its inner one, each as type name and
 * message, before the stack trace.
 */
using System;
using System.IO;
using LANBEREL.Utility.Extensions;
using Xunit;

namespace LANBEREL.Utility.Tests
{
    public class ExceptionMessageTests
    {
        [Fact]
        public void TheFullMessageListsEachExceptionInTurnThenTheStackTrace()
        {
            Exception caught = null;
            try
            {
                throw new InvalidOperationException("Отправка не удалась", new IOException("Нет связи"));
            }
            catch (Exception ex)
            {
                caught = ex;
            }

            var lines = caught.FullMessage().Split(new[] { Environment.NewLine }, StringSplitOptions.None);

            Assert.Equal("System.InvalidOperationException: Отправка не удалась", lines[0]);
            Assert.Equal("System.IO.IOException: Нет связи", lines[1]);
            Assert.Contains(nameof(TheFullMessageListsEachExceptionInTurnThenTheStackTrace), lines[2]);
        }
    }
}
