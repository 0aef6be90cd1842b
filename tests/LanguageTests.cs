using System;
using System.Windows.Forms;
using Xunit;
using R = TGAS12.Properties.Resources;

namespace TGAS12.Tests
{
    public class LanguageTests
    {
        // Each form's LangLoad indexes its Lang* resource by language; a missing line throws.
        // New_Test, Zero (Mono's SerialPort lacks DiscardNull) and DCU (hardware) cannot be built
        // here, so every resource's line count is checked too.
        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        public void FormsConstructInEachLanguage(int lang)
        {
            PriviMex.Dati.Language = lang;
            Func<Form>[] forms =
            {
                () => new PriviMex.About(), () => new PriviMex.Check(), () => new PriviMex.FileSys(),
                () => new PriviMex.MsgPP(), () => new PriviMex.Open(), () => new PriviMex.Sett(),
                () => new PriviMex.SettS(), () => new PriviMex.Note("0"),
            };
            foreach (var f in forms) f().Dispose();

            var counts = new[] {
                Tuple.Create(R.LangMain, 31), Tuple.Create(R.LangMainMsg, 12), Tuple.Create(R.LangCheck, 4),
                Tuple.Create(R.LangFileSys, 11), Tuple.Create(R.LangMsgPP, 2), Tuple.Create(R.LangNewTest, 32),
                Tuple.Create(R.LangNewTestChk, 2), Tuple.Create(R.LangNewTestMsg, 17), Tuple.Create(R.LangOpen, 3),
                Tuple.Create(R.LangSett, 4), Tuple.Create(R.LangSettS, 3), Tuple.Create(R.LangZero, 3),
            };
            foreach (var c in counts)
                Assert.Equal(4 * c.Item2, c.Item1.Replace("\r", "").Split('\n').Length);
        }
    }
}
