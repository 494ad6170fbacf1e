// Olaylar uzerinden bildirilen olaylar.
public enum Olay
{
    /// <summary>
    /// The values count up from zero in the order declared.
    /// </summary>
    CarpismaSkorKutusu,
    CarpismaZiplamaKutusu,
    LevelTamamlandi,
    OyuncuDustu,
    BtnCasualClicked,
    KutuAcAnimasyonBitti,
    FBOyuniciUploadBitti
}
