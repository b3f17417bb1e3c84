/*
 * Supplies a package validator for abonentRegNum and a CheckerMode, whose flags can combine Test
 * and RsvAdvSeparately, together with a user dialog delegate and an error string handler.
 */
using System;

using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Enums;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Validators;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Service
{
    /// <summary>
    /// Сервис проверки элементов документооборота
    /// </summary>
    public interface IPackValidationService
    {
        IPackValidator GetValidator(string abonentRegNum, CheckerMode mode, Func<string, UserDialogResult> userDialog, Action<string> errorHandlerk);        
    }
}
