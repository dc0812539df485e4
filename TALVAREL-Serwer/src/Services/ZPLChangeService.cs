/*
 * Rewrites a ZPL label template so that the fields @Nazwa, @Indeks, @CenaPC2 and @CenaZaJednostke
 * get ^CI28 (UTF-8) before ^FD, and the price suffix zl becomes zł.
 */
using System;

namespace Services
{
    public class ZPLChangeService
    {
        public static string ChangeZPL(string my_zpl)
        {

             String copy = my_zpl.Replace("^FH\\^FD@Nazwa", "^FH\\^CI28^FD@Nazwa")
                           .Replace("^FH\\^FD@Indeks", "^FH\\^CI28^FD@Indeks")
                           .Replace("^FH\\^FD@CenaPC2@ zl^FS", "^FH\\^CI28^FD@CenaPC2@ zł^FS")
                           .Replace("^FH\\^FD@CenaPC2@ zł^FS", "^FH\\^CI28^FD@CenaPC2@ zł^FS")
                           .Replace("^FH\\^FD@CenaZaJednostke@^FS", "^FH\\^CI28^FD@CenaZaJednostke@^FS");

            return copy;

        }
    }
}
