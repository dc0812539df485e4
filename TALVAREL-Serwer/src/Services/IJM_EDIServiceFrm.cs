using System.Collections.Generic;
using JMTPUtilities;

namespace Services
{
    /// <summary>
    /// Device-side operations for the EDI service. Unlike the other services, each member returns a
    /// plain string rather than an IResult, so callers must read the outcome from that text.
    /// </summary>
    public interface IJM_EDIServiceFrm
    {
        /// <summary>
        /// Pobiera identyfikatory dokumentów z tabeli dokumentów z wskazaniem na odbiorcę
        /// </summary>
        /// <returns></returns>
        string GetDocIdFromDocTableByDelivery();

        /// <summary>
        /// Metoda kopiująca bazę SQL Serwer do bazy natywnej Androida
        /// </summary>
        string CopySQLBaseToAndroidBaseFormDevice();

        /// <summary>
        /// Metoda oferuje eksport pliku *.jpg z wykonanym zdjęciami z autytu 
        /// </summary>
        /// <param name="my_device"></param>
        /// <param name="my_files"></param>
        /// <returns></returns>
        string GetAndroidFilesFromDevice(string my_device, List<MTP_MyGoodDeviceAndPhotos.MyPhotos> my_files);
    }
}
