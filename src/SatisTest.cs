/*
 * Reads a sales record pasted as JSON into the left box and totals its item lines. It subtracts an
 * optional general discount, floors the total to two decimals, lists the payments and writes the
 * text report into the right box. The button click passes the box text to satis, which parses it
 * fresh each time, so nothing carries over between clicks. Parse errors and other exceptions are
 * caught and shown in the same output box instead of the report, and satis also returns a success
 * flag with the message.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Text;
using System.Windows.Forms;

namespace ObraVan
{
    public partial class SatisTest : Form
    {
        // Tasarım dosyasından gelen kontroller
        private RichTextBox rcJson;
        private Button btnHesapla;
        private RichTextBox rcSonuc;

        public SatisTest()
        {
            InitializeComponent();
        }

        private void btnHesapla_Click(object sender, EventArgs e)
        {
            satis(rcJson.Text);
        }

        private (bool success, string errorMessage) satis(string jsonVeri)
        {
            try
            {

                // JObject olarak parse et, "data.urun" altındaki dizi üzerinden döngü
                var root = JObject.Parse(jsonVeri);
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("Satış testi başlıyor...");
                decimal toplamHesap = 0m;

                // If data.urun is missing or is not an array, the cast yields null, so no lines
                // are listed and the total stays zero.
                var urunArray = root["data"]?["urun"] as JArray; // <-- ürünleri buradan çekiyoruz
                if (urunArray != null)
                {
                    foreach (JToken item in urunArray)
                    {
                        string kalemAdi = item["kalemAdi"]?.ToString() ?? "";
                        decimal brFiyat = item["brFiyat"]?.ToObject<decimal?>() ?? 0m;
                        // A missing multiplier counts as 1, so a line without a quantity still
                        // adds its unit price once. A missing price or line discount counts as 0.
                        decimal carpan = item["carpan"]?.ToObject<decimal?>() ?? 1m;
                        decimal satirIsk = item["iskTutar"]?.ToObject<decimal?>() ?? 0m;
                        // Example: brFiyat 12.50, carpan 3 and iskTutar 2 give 37.50 - 2 = 35.50.
                        decimal satirToplam = (brFiyat * carpan) - satirIsk;

                        toplamHesap += satirToplam;
                        sb.AppendLine($"Ürün: {kalemAdi} | Birim: {brFiyat:0.00} | Miktar: {carpan} | Satır İsk: {satirIsk:0.00} | Satır Toplam (ham): {satirToplam:0.000}");
                    }
                }

                // (Opsiyonel) Genel iskonto detayı varsa toplamdan düş
                decimal genelIsk = root["data"]?["detay"]?["iskTutar"]?.ToObject<decimal?>() ?? 0m;
                // Only a positive general discount is subtracted. Zero or negative values are
                // ignored and not printed.
                if (genelIsk > 0m)
                {
                    toplamHesap -= genelIsk;
                    sb.AppendLine($"Genel İskonto: {genelIsk:0.00}");
                }

                // TL'ye yuvarlayarak küsuratı aşağı kırp (kuruş hassasiyeti)
                decimal toplamHassas = Math.Floor(toplamHesap * 100m) / 100m;

                // Math.Floor above rounds toward negative infinity, so 35.509 shows as 35.50 and
                // -1.005 as -1.01.
                sb.AppendLine($"Hesaplanan Toplam (küsürat aşağı yuvarlandı): {toplamHassas:0.00} TL");

                // Ödemeleri sırayla listele
                var odemeArray = root["data"]?["detay"]?["odeme"] as JArray;
                if (odemeArray != null)
                {

                    sb.AppendLine("Ödeme bilgileri:");

                    foreach (JToken odeme in odemeArray)
                    {
                        // A missing payment type prints as 0.
                        int odemeTipi = odeme["odemeTipi"]?.ToObject<int?>() ?? 0;

                        // nullable ile oku, sonra null coalescing
                        // "tutar" is read before "odemeTutari". If both are missing, the payment
                        // shows the floored total.
                        decimal odemeTutari = odeme["tutar"]?.ToObject<decimal?>() ?? odeme["odemeTutari"]?.ToObject<decimal?>() ?? toplamHassas;

                        sb.AppendLine($"- Tip: {odemeTipi} | Tutar: {odemeTutari:0.00}");
                    }
                }

                // UI'ya yaz (UI thread güvenli)
                if (rcSonuc.InvokeRequired)
                {
                    // Invoke runs the update synchronously on the thread that owns the box when
                    // satis is called from another thread.
                    rcSonuc.Invoke(new Action(() =>
                    {
                        rcSonuc.Clear();
                        rcSonuc.AppendText(sb.ToString());
                    }));
                }
                else
                {
                    rcSonuc.Clear();
                    rcSonuc.AppendText(sb.ToString());
                }
                return (true, "");
            }
            catch (Newtonsoft.Json.JsonReaderException ex)
            {
                // Raised by JObject.Parse for malformed text or for input that is not a JSON
                // object. The partly built report is dropped and only this message is shown.
                string msg = "JSON parse hatası: " + ex.Message;
                if (rcSonuc.InvokeRequired)
                {
                    rcSonuc.Invoke(new Action(() =>
                    {
                        rcSonuc.Clear();
                        rcSonuc.AppendText(msg);
                    }));
                }
                else
                {
                    rcSonuc.Clear();
                    rcSonuc.AppendText(msg);
                }
                return (false, msg);
            }
            catch (Exception ex)
            {
                // Any other failure ends up here with the same output handling, such as a field
                // value that cannot be converted to a number.
                string msg = "Hata: " + ex.Message;
                if (rcSonuc.InvokeRequired)
                {
                    rcSonuc.Invoke(new Action(() =>
                    {
                        rcSonuc.Clear();
                        rcSonuc.AppendText(msg);
                    }));
                }
                else
                {
                    rcSonuc.Clear();
                    rcSonuc.AppendText(msg);
                }
                return (false, msg);
            }
        }
    }
}
