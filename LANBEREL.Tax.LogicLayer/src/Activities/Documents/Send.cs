using System.Collections.Generic;
using LANBEREL.Repository.Activities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using System;

namespace LANBEREL.Tax.LogicLayer.Activities.Documents
{
    /// <summary>
    /// Делегат для активности отправки документа <see cref="SendDocumentActivity"/>
    /// </summary>
    /// <param name="connection">Настройки подключения к НО <see cref="IConnection"/>.</param>
    /// <param name="documents">Документы для отправки</param>
    /// <param name="signerThumbprint">Отпечаток подписывающего</param>
    /// <param name="signersRole">Роль подписывающего</param>
    /// <param name="showConfirmFunc">Функция показа подтверждения на проведении операции</param>
    /// <param name="procuration">Содержимое доверенности</param>
    /// <returns>Активность отправки.</returns>
    public delegate IDocumentSendActivity SendDelegate(IConnection connection,
	    IList<IDocument> documents,
	    string signerThumbprint, SignerRole signersRole,
	    Func<string, bool> showConfirmFunc,
	    byte[] procuration);
}
