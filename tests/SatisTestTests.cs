/*
 * Drives the SatisTest form through its controls: each test pastes a JSON sale into rcJson, clicks
 * btnHesapla and checks the text in rcSonuc. Together the tests pin down line totals, the floored
 * grand total, defaults for missing or null fields, when the general discount shows, the payment
 * amount fallbacks and how errors are reported.
 */
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ObraVan.Tests
{
    public class SatisTestTests
    {
        // Pastes the sale into rcJson, presses Hesapla and returns what rcSonuc shows.
        static string Hesapla(string json)
        {
            // Set before the form exists so numbers print with a dot decimal separator, as the
            // expected strings assume on any machine.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            using (var form = new SatisTest())
            {
                // PerformClick does nothing unless the button can be selected, which requires the
                // form to be visible.
                form.Show();
                form.Controls["rcJson"].Text = json;
                ((Button)form.Controls["btnHesapla"]).PerformClick();
                return form.Controls["rcSonuc"].Text;
            }
        }

        [Fact]
        public void Hesapla_WritesItemLinesFlooredTotalAndPayments()
        {
            string sonuc = Hesapla(@"{""data"":{
                ""urun"":[{""kalemAdi"":""Kalem"",""brFiyat"":12.50,""carpan"":3,""iskTutar"":2.00},
                          {""kalemAdi"":""Defter"",""brFiyat"":10.009,""carpan"":1}],
                ""detay"":{""iskTutar"":5,""odeme"":[{""odemeTipi"":1,""tutar"":20}]}}}");

            Assert.Contains("Ürün: Kalem | Birim: 12.50 | Miktar: 3 | Satır İsk: 2.00 | Satır Toplam (ham): 35.500", sonuc);
            Assert.Contains("Ürün: Defter | Birim: 10.01 | Miktar: 1 | Satır İsk: 0.00 | Satır Toplam (ham): 10.009", sonuc);
            Assert.Contains("Genel İskonto: 5.00", sonuc);
            // 35.50 + 10.009 − 5 = 40.509, and flooring to two decimals gives 40.50, not 40.51.
            Assert.Contains("Hesaplanan Toplam (küsürat aşağı yuvarlandı): 40.50 TL", sonuc);
            Assert.Contains("- Tip: 1 | Tutar: 20.00", sonuc);
        }

        [Fact]
        public void MissingOrNullValuesFallBackToDefaults()
        {
            // A missing or null carpan counts as 1, a null brFiyat or iskTutar as 0, and a null
            // odemeTipi as 0, so the total is 4 + 6 + 0.
            string sonuc = Hesapla(@"{""data"":{""urun"":[{""kalemAdi"":""A"",""brFiyat"":4},{""kalemAdi"":""B"",""brFiyat"":6,""carpan"":null},
                {""kalemAdi"":""C"",""brFiyat"":null,""iskTutar"":null}],""detay"":{""iskTutar"":null,""odeme"":[{""odemeTipi"":null,""tutar"":1}]}}}");

            Assert.Contains("Ürün: A | Birim: 4.00 | Miktar: 1 | Satır İsk: 0.00", sonuc);
            Assert.Contains("Ürün: B | Birim: 6.00 | Miktar: 1 | Satır İsk: 0.00", sonuc);
            Assert.Contains("Ürün: C | Birim: 0.00 | Miktar: 1 | Satır İsk: 0.00", sonuc);
            Assert.Contains("Toplam (küsürat aşağı yuvarlandı): 10.00 TL", sonuc);
            Assert.Contains("- Tip: 0 | Tutar: 1.00", sonuc);
        }

        [Theory]
        [InlineData("-3", "10.00")]
        [InlineData("2.5", "7.50")]
        public void GeneralDiscountIsTakenOffOnlyWhenPositive(string isk, string toplam)
        {
            string sonuc = Hesapla(@"{""data"":{""urun"":[{""brFiyat"":10}],""detay"":{""iskTutar"":" + isk + "}}}");

            // With -3 the total stays 10.00 and no discount line is written, while 2.5 gives 10 −
            // 2.5 = 7.50.
            Assert.Contains("Toplam (küsürat aşağı yuvarlandı): " + toplam + " TL", sonuc);
            Assert.Equal(isk == "2.5", sonuc.Contains("Genel İskonto"));
        }

        [Fact]
        public void NegativeTotalIsFlooredToo_AndPaymentAmountFallsBackToOdemeTutariThenTotal()
        {
            string sonuc = Hesapla(@"{""data"":{""urun"":[{""brFiyat"":1,""iskTutar"":2.005}],""detay"":{""odeme"":[
                {""odemeTipi"":2,""tutar"":3,""odemeTutari"":4},{""odemeTipi"":3,""odemeTutari"":4},{}]}}}");

            // 1 − 2.005 = −1.005 floors to −1.01, toward negative infinity rather than toward
            // zero.
            Assert.Contains("Toplam (küsürat aşağı yuvarlandı): -1.01 TL", sonuc);
            Assert.Contains("Ödeme bilgileri:", sonuc);
            // tutar wins over odemeTutari, odemeTutari is used when tutar is absent, and an empty
            // payment falls back to type 0 with the computed total.
            Assert.Contains("- Tip: 2 | Tutar: 3.00", sonuc);
            Assert.Contains("- Tip: 3 | Tutar: 4.00", sonuc);
            Assert.Contains("- Tip: 0 | Tutar: -1.01", sonuc);
        }

        [Theory]
        [InlineData("", "JSON parse hatası: ")]
        [InlineData("{\"data\":", "JSON parse hatası: ")]
        [InlineData("{\"data\":{\"urun\":[{\"brFiyat\":\"abc\"}]}}", "Hata: ")]
        public void ErrorsAreWrittenToTheReport(string json, string baslangic)
        {
            // Parse failures and a bad value inside valid JSON are written into the report under
            // different prefixes rather than thrown.
            Assert.StartsWith(baslangic, Hesapla(json));
        }
    }
}
