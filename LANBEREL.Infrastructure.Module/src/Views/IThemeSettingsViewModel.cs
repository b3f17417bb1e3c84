using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Themes;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Media;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Определяет интерфейс модели-представления, связанной с настройками тем
    /// </summary>
    public interface IThemeSettingsViewModel : IViewModel, INotifyPropertyChanged, IDisposable, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Получает или устанавливает текущую тему
        /// </summary>
        ThemeType CurrentTheme { get; set; }

        /// <summary>
        /// Получает список шрифтов
        /// </summary>
        ObservableCollection<FontFamilyAdapter> FontFamilies { get; }
        
        /// <summary>
        /// Получает команду обработки запроса на экпорт темы
        /// </summary>
        ICommand ExportThemeCommand { get; }

        /// <summary>
        /// Получает команду обработки запроса на импорт темы
        /// </summary>
        ICommand ImportThemeCommand { get; }


        /// <summary>
        /// Получает информационное диалоговое окно
        /// </summary>
        UserDialogRequest InfoDialog { get; }

        /// <summary>
        /// Получает подтверждающее диалоговое окно
        /// </summary>
        UserDialogRequest ConfirmDialog { get; }

        /// <summary>
        /// Получает диалоговое окно ошибки
        /// </summary>
        UserDialogRequest ErrorDialog { get; }

        #region Основные страницы

        /// <summary>
        /// Получает или устанавливает шрифт табов главной страницы
        /// </summary>
        FontFamilyAdapter MainTabsFontFamily { get; set; }

        /// <summary>
        /// Получает или устанавливает размер шрифта основных страниц
        /// </summary>
        double MainPagesFontSize { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет шрифта для активного элемента табов основных страниц
        /// </summary>
        Color MainPagesForeground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет фона для активного элемента табов основных страниц
        /// </summary>
        Color MainPagesBackground { get; set; }

        #endregion Основные страницы

        #region Дополнительные страницы

        /// <summary>
        /// Получает или устанавливает шрифт табов дополнительных страниц
        /// </summary>
        FontFamilyAdapter AdditionalTabsFontFamily { get; set; }

        /// <summary>
        /// Получает или устанавливает размер шрифта дополнительных страниц
        /// </summary>
        double AdditionalPagesFontSize { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет шрифта табов дополнительных страниц
        /// </summary>
        Color AdditionalPagesForeground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет шрифта активного элемента табов дополнительных страниц
        /// </summary>
        Color AdditionalPagesActiveForeground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет фона активного элемента табов дополнительнух страниц
        /// </summary>
        Color AdditionalPagesBackground { get; set; }

        #endregion Дополнительные страницы

        #region Левое меню

        /// <summary>
        /// Получает или устанавливает шрифт левого меню
        /// </summary>
        FontFamilyAdapter LeftMenuFontFamily { get; set; }

        /// <summary>
        /// Получает или устанавливает размер шрифта левого меню
        /// </summary>
        double LeftMenuFontSize { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет шрифта левого меню
        /// </summary>
        Color LeftMenuForeground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет для первоначального фона левого меню
        /// </summary>
        Color LeftMenuStartBackground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет для финального фона левого меню
        /// </summary>
        Color LeftMenuEndBackground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет иконок левого меню
        /// </summary>
        Color LeftMenuIconColor { get; set; }

        #endregion Левое меню

        #region Левое выпадающее меню

        /// <summary>
        /// Получает или устанавливает шрифт левого выпадающего меню
        /// </summary>
        FontFamilyAdapter LeftSubMenuFontFamily { get; set; }

        /// <summary>
        /// Получает или устанавливает размер шрифта левого выпадающего меню
        /// </summary>
        double LeftSubMenuFontSize { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет шрифта левого выпадающего меню
        /// </summary>
        Color LeftSubMenuForeground { get; set; }

        #endregion Левое выпадающее меню

        #region Дерево

        /// <summary>
        /// Получает или устанавливает шрифт узлов дерева
        /// </summary>
        FontFamilyAdapter TreeCaptionFontFamily { get; set; }
        /// <summary>
        /// Получает или устанавливает размер шрифта узлов дерева
        /// </summary>
        double TreeCaptionFontSize { get; set; }
        /// <summary>
        /// Получает или устанавливает цвет шрифта узлов дерева
        /// </summary>
        Color TreeCaptionForeground { get; set; }
        /// <summary>
        /// Получает или устанавливает цвет фона узлов дерева
        /// </summary>
        Color TreeCaptionBackground { get; set; }

        #endregion Дерево

        #region Кнопка выбора модуля

        /// <summary>
        /// Получает или устанавливает шрифт кнопки выбора модуля
        /// </summary>
        FontFamilyAdapter ModuleTreeHeaderFontFamily { get; set; }

        /// <summary>
        /// Получает или устанавливает размер шрифта кнопки выбора модуля
        /// </summary>
        double ModuleTreeHeaderFontSize { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет шрифта для кнопки выбора модуля
        /// </summary>
        Color ModuleTreeHeaderForeground { get; set; }

        #endregion Кнопка выбора модуля

        #region Раскрывающийся список отчётов

        /// <summary>
        /// Получает или устанавливает шрифт раскрывающегося списка отчётов для выбранных элементов
        /// </summary>
        FontFamilyAdapter TreeNodeHeaderFontFamily { get; set; }

        /// <summary>
        /// Получает или устанавливает размер шрифта раскрывающегося списка отчётов для выбранных элементов
        /// </summary>
        double TreeNodeHeaderFontSize { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет шрифта раскрывающегося списка отчётов для выбранных элементов
        /// </summary>
        Color TreeNodeHeaderForeground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет фона раскрывающегося списка отчётов для выбранных элементов
        /// </summary>
        Color TreeNodeBackground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет кнопок/выключателей раскрывающихся списка отчётов
        /// </summary>
        Color TreeMenuButtonColor { get; set; }

        #endregion Раскрывающийся список отчётов

        #region Проблемные организации

        /// <summary>
        /// Получает или устанавливает шрифт узлов проблемных организаций
        /// </summary>
        FontFamilyAdapter DirtyTreeNodeHeaderFontFamily { get; set; }

        /// <summary>
        /// Получает или устанавливает размер шрифта узлов проблемных организаций
        /// </summary>
        double DirtyTreeNodeHeaderFontSize { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет шрифта узлов проблемных организаций
        /// </summary>
        Color DirtyTreeNodeHeaderForeground { get; set; }

        #endregion Проблемные организации

        #region Заголовки

        /// <summary>
        /// Получает или устанавливает шрифт основных и второстепенных заголовков на внутренних страницах
        /// </summary>
        FontFamilyAdapter HeadersFontFamily { get; set; }

        /// <summary>
        /// Получает или устанавливает размер шрифта основных и второстепенных заголовков на внутренних страницах
        /// </summary>
        double HeadersFontSize { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет шрифта основных заголовков
        /// </summary>
        Color HeadersForeground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет шрифта второстепенных заголовков
        /// </summary>
        Color SubHeadersForeground { get; set; }

        #endregion Заголовки

        #region Заголовки полей

        /// <summary>
        /// Получает или устанавливает шрифт заголовков полей
        /// </summary>
        FontFamilyAdapter FieldsCaptionFontFamily { get; set; }

        /// <summary>
        /// Получает или устанавливает размер шрифта заголовков полей
        /// </summary>
        double FieldsCaptionFontSize { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет заголовка полей
        /// </summary>
        Color FieldsCaptionForeground { get; set; }

        #endregion Заголовки полей

        #region Водяные знаки (AdornerElements)

        /// <summary>
        /// Получает или устанавливает шрифт водяных знаков
        /// </summary>
        FontFamilyAdapter WatermarkFontFamily { get; set; }

        /// <summary>
        /// Получает или устанавливает размер шрифта водяных знаков
        /// </summary>
        double WatermarkFontSize { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет водяных знаков
        /// </summary>
        Color WatermarkForeground { get; set; }

        #endregion Водяные знаки (AdornerElements)

        #region Текст полей

        /// <summary>
        /// Получает или устанавливает шрифт текста полей внутренних страниц
        /// </summary>
        FontFamilyAdapter FieldsTextFontFamily { get; set; }

        /// <summary>
        /// Получает или устанавливает размер шрифта текста полей внутренних страниц
        /// </summary>
        double FieldsTextFontSize { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет шрифта текста полей внутренних страниц
        /// </summary>
        Color FieldsTextForeground { get; set; }

        #endregion Текст полей

        #region Таблицы 

        /// <summary>
        /// Получает или устанавливает шрифт заголовков таблиц
        /// </summary>
        FontFamilyAdapter TableCaptionFontFamily { get; set; }

        /// <summary>
        /// Получает или устанавливает размер шрифта заголовков таблиц
        /// </summary>
        double TableCaptionFontSize { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет шрифта заголовков таблиц
        /// </summary>
        Color TableCaptionForeground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет фона заголовка таблиц
        /// </summary>
        Color TableCaptionBackground { get; set; }

        /// <summary>
        /// Получает или устанавливает цветActive-иконок таблиц
        /// </summary>
        Color TableActiveIconColor { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет Inactive-иконок таблиц
        /// </summary>
        Color TableInactiveIconColor { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет ссылок в таблицах
        /// </summary>
        Color TableLinkColor { get; set; }

        /// <summary>
        /// Получает или устанавливает шрифт строк таблиц
        /// </summary>
        FontFamilyAdapter TableFontFamily { get; set; }
        /// <summary>
        /// Получает или устанавливает размер шрифта строк таблиц
        /// </summary>
        double TableFontSize { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет шрифта строк таблиц
        /// </summary>
        Color TableForeground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет фона строк таблиц
        /// </summary>
        Color TableBackground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет шрифта просмотренных документов в списке
        /// </summary>
        Color ViewedDocInListForeground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет шрифта выделенных строк таблиц
        /// </summary>
        Color SelectedTableRowForeground { get; set; } 

        /// <summary>
        /// Получает или устанавливает цвет шрифта непросмотренных документов в списке
        /// </summary>
        Color NotViewedDocInListForeground { get; set; }     

        /// <summary>
        /// Получает или устанавливает цвет выделенных строк таблиц
        /// </summary>
        Color SelectedTableRowBackground { get; set; }

        /// <summary>
        /// Получает или устанавливает шрифт ссылок в таблицах
        /// </summary>
        FontFamilyAdapter LinksFontFamily { get; set; }
        /// <summary>
        /// Получает или устанавливает размер шрифта ссылок в таблицах
        /// </summary>
        double LinksFontSize { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет шрифта ссылок в таблицах
        /// </summary>
        Color LinksForeground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет неактивных ссылок в таблицах
        /// </summary>
        Color DisabledLinksForeground { get; set; }

        #endregion Таблицы

        #region Заставка

        /// <summary>
        /// Получает или устанавливает цвет фона заставки
        /// </summary>
        Color SplashBackgroundColor { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет границы заставки
        /// </summary>
        Color SplashBorderColor { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет картинок на заставке
        /// </summary>
        Color SplashPicturesColor { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет текста на заставке
        /// </summary>
        Color SplashTextForeground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет неактивной картинки на заставке
        /// </summary>
        Color SplashInactivePicturesColor { get; set; }

        #endregion Заставка

        #region Фоны основных блоков

        //Левый блок

        /// <summary>
        /// Получает или устанавливает цвет фона левого блока
        /// </summary>
        Color LeftBlockBackgroundColor { get; set; }

        //Центральный блок

        /// <summary>
        /// Получает или устанавливает цвет фона центрального блока
        /// </summary>
        Color CentralBlockBackgroundColor { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет фона модальных окон
        /// </summary>
        Color ModalWindowBackgroundColor { get; set; }


        //Правый блок

        /// <summary>
        /// Получает или устанавливает цвет фона строк боковых панелей
        /// </summary>
        Color RightPanelItemsBackgroundColor { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет фона боковой панели
        /// </summary>
        Color RightBlockBackgroundColor { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет фона кнопки раскрытия/скрытия боковой панели
        /// </summary>
        Color RightPanelTriangleBackgroundColor { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет иконок раскрытия/скрытия боковой панели
        /// </summary>
        Color RightPanelTriangleIconColor { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет выделенного фона кнопки раскрытия/скрытия боковой панели
        /// </summary>
        Color RightPanelTriangleSelectedBackgroundColor { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет выделенных иконок раскрытия/скрытия боковой панели
        /// </summary>
        Color RightPanelTriangleSelectedIconColor { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет заголовка боковых панелей
        /// </summary>
        Color RightPanelForeground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет шрифта строк боковых панелей
        /// </summary>
        Color RightPanelItemsForeground { get; set; }

        #endregion Фоны основных блоков

        #region Фоны заголовков

        /// <summary>
        /// Получает или устанавливает цвет для первоначального фона заголовка главного окна
        /// </summary>
        Color MainTitleStartBackgroundColor { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет для финального фона заголовка главного окна
        /// </summary>
        Color MainTitleEndBackgroundColor { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет для первоначального фона заголовка модальных окон
        /// </summary>
        Color ModalTitleStartBackgroundColor { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет для финального фона заголовка модальных окон
        /// </summary>
        Color ModalTitleEndBackgroundColor { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет активных иконок
        /// </summary>
        Color ActiveIconColor { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет неактивных иконок
        /// </summary>
        Color InactiveIconColor { get; set; }

        #endregion Фоны заголовков

        #region Кнопки

        //для кнопок вообще

        /// <summary>
        /// Получает или устанавливает цвет первоначального фона кнопки
        /// </summary>
        Color ButtonStartBackgroundColor { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет финального фона кнопки
        /// </summary>
        Color ButtonEndBackgroundColor { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет шрифта кнопки
        /// </summary>
        Color ButtonForeground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет первоначального фона неактивной кнопки
        /// </summary>
        Color ButtonDisabledStartBackgroundColor { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет финального фона неактивной фона кнопки
        /// </summary>
        Color ButtonDisabledEndBackgroundColor { get; set; }

        #endregion Кнопки

        #region Попапы

        //Calendar
        /// <summary>
        /// Получает или устанавливает цвет фона дней, для которых есть задачи
        /// </summary>
        Color CalendarEventsBackground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет шрифта календаря, иконок кнопок и сетки
        /// </summary>
        Color CalendarForeground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет сетки календаря
        /// </summary>
        Color CalendarGridColor { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет фона попапа
        /// </summary>
        Color CalendarPopupBackground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет фона для всех попапов
        /// </summary>
        Color PopupBackground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет шрифта для всех попапов
        /// </summary>
        Color PopupForeground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет шрифта для выделенного элемента попапов
        /// </summary>
        Color PopupSelectedItemForeground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет фона для выделенного элемента попапов
        /// </summary>
        Color PopupSelectedItemBackground { get; set; }

        //CertBox
        /// <summary>
        /// Получает или устанавливает цвет фона окошка ЭЦП
        /// </summary>
        Color CertBoxBackground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет шрифта окошка ЭЦП
        /// </summary>
        Color CertBoxForeground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет иконки окошка ЭЦП
        /// </summary>
        Color CertBoxIconColor { get; set; }

        //колич строк
        /// <summary>
        /// Получает или устанавливает цвет шрифта выбранного числа строк
        /// </summary>
        Color SelectedPageNumberForeground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет фона выбранного числа строк
        /// </summary>
        Color SelectedPageNumberBackground { get; set; }

        //Всплывающего диалогового окна наследников Warning
        /// <summary>
        /// Получает или устанавливает цвет шрифта наследников диалоговых окон Warning
        /// </summary>
        Color WarningForeground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет фона наследников диалоговых окон Warning
        /// </summary>
        Color WarningBackground { get; set; }

        #endregion Попапы

        #region Формы импорта\экспорта

        /// <summary>
        /// Получает или устанавливает цвет фона центральной панели
        /// </summary>
        Color Forms_CentralPanelBackground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет фона левой панели
        /// </summary>
        Color Forms_LeftPanel_Background { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет фона кнопок на левой панели
        /// </summary>
        Color Forms_LeftPanel_ButtonsBackground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет деактивированных кнопок на левой панели
        /// </summary>
        Color Forms_LeftPanel_ButtonsDisabledBackground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет шрифта кнопок на левой панели
        /// </summary>
        Color Forms_LeftPanel_ButtonsForeground { get; set; }
        
        /// <summary>
        /// Получает или устанавливает цвет верхней панели
        /// </summary>
        Color Forms_TopPanel_Background { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет первоначального фона кнопки
        /// </summary>
        Color Forms_TopPanel_ButtonStartBackground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет финального фона кнопки 
        /// </summary>
        Color Forms_TopPanel_ButtonEndBackground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет шрифта кнопки
        /// </summary>        
        Color Forms_TopPanel_ButtonForeground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет первоначального фона неактивной кнопки
        /// </summary>
        Color Forms_TopPanel_ButtonDisabledStartBackgroundColor { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет финального фона неактивной фона кнопки
        /// </summary>
        Color Forms_TopPanel_ButtonDisabledEndBackgroundColor { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет ссылок в таблицах
        /// </summary>
        Color Forms_LinkColor { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет неактивных ссылок в таблицах
        /// </summary>
        Color Forms_DisabledLinkColor { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет шрифта имени отчетного периода
        /// </summary>
        Color Forms_NameForeground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет шрифта даты
        /// </summary> 
        Color Forms_DateForeground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет иконок
        /// </summary> 
        Color Forms_IconColor { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет фона модальных окон
        /// </summary> 
        Color Forms_ModalBackground { get; set; }

        /// <summary>
        /// Получает или устанавливает цвет фона заголовка модальных окон
        /// </summary> 
        Color Forms_ModalTitleBackground { get; set; }
        #endregion Формы импорта\экспорта
    }
}
