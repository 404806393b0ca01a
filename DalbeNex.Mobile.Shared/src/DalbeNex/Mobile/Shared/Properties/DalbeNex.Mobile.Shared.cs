namespace DalbeNex.Mobile.Shared.Properties {
    using System;
    using System.Reflection;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der Option /str erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Localization {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Localization() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The resource manager is created lazily on first access and then reused. Two
                // threads racing here may each build one, which is harmless since both load the
                // same resources.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DalbeNex.Mobile.Shared.Properties.Localization", typeof(Localization).GetTypeInfo().Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                // A null culture makes the lookups fall back to the current UI culture of the
                // thread.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die "Welcome to " ähnelt.
        /// </summary>
        public static string Notification_Alert_Beacon_Title {
            get {
                return ResourceManager.GetString("Notification_Alert_Beacon_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die "Close" ähnelt.
        /// </summary>
        public static string Notification_Alert_Close {
            get {
                return ResourceManager.GetString("Notification_Alert_Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die "Message sent" ähnelt.
        /// </summary>
        public static string Notification_Alert_Custom_Title {
            get {
                return ResourceManager.GetString("Notification_Alert_Custom_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die "Show" ähnelt.
        /// </summary>
        public static string Notification_Alert_Show {
            get {
                return ResourceManager.GetString("Notification_Alert_Show", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die "Update" ähnelt.
        /// </summary>
        public static string Notification_Alert_Title {
            get {
                return ResourceManager.GetString("Notification_Alert_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die "Custom message" ähnelt.
        /// </summary>
        public static string Notification_Custom_Title {
            get {
                return ResourceManager.GetString("Notification_Custom_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die "Event &quot;{0}&quot;: the date/time has been changed." ähnelt.
        /// </summary>
        public static string Notification_Event_Changed_DateTime {
            get {
                // The returned text has one placeholder, {0}, for the event name and is meant for
                // String.Format.
                return ResourceManager.GetString("Notification_Event_Changed_DateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die "Event &quot;{0}&quot;: the location has been changed." ähnelt.
        /// </summary>
        public static string Notification_Event_Changed_Location {
            get {
                return ResourceManager.GetString("Notification_Event_Changed_Location", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die "Event &quot;{0}&quot;: the location and date/time has been changed." ähnelt.
        /// </summary>
        public static string Notification_Event_Changed_LocationAndDateTime {
            get {
                return ResourceManager.GetString("Notification_Event_Changed_LocationAndDateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die "Event &quot;{0}&quot; has been cancelled." ähnelt.
        /// </summary>
        public static string Notification_Event_Deleted {
            get {
                return ResourceManager.GetString("Notification_Event_Deleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die "Exhibitor &quot;{0}&quot;: the location has been changed." ähnelt.
        /// </summary>
        public static string Notification_Exhibitor_Changed_Location {
            get {
                return ResourceManager.GetString("Notification_Exhibitor_Changed_Location", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die "Exhibitor &quot;{0}&quot; has been removed." ähnelt.
        /// </summary>
        public static string Notification_Exhibitor_Deleted {
            get {
                return ResourceManager.GetString("Notification_Exhibitor_Deleted", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die "Product &quot;{0}&quot; has been removed." ähnelt.
        /// </summary>
        public static string Notification_Product_Deleted {
            get {
                return ResourceManager.GetString("Notification_Product_Deleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die "This app needs permission for location services to access beacons." ähnelt.
        /// </summary>
        public static string Permissions_LocationForBeaconsDescription {
            get {
                return ResourceManager.GetString("Permissions_LocationForBeaconsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die "This app needs permission to write to your data storage to properly sync its data." ähnelt.
        /// </summary>
        public static string Permissions_StoragePermissionDescription {
            get {
                return ResourceManager.GetString("Permissions_StoragePermissionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die "Other events" ähnelt.
        /// </summary>
        public static string Title_EventGroup_Other {
            get {
                return ResourceManager.GetString("Title_EventGroup_Other", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die "{0} - {1}" ähnelt.
        /// </summary>
        public static string TypeCaption_Event {
            // The format takes two arguments, {0} and {1}, joined by " - ".
            get {
                return ResourceManager.GetString("TypeCaption_Event", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die "{0} - {1}" ähnelt.
        /// </summary>
        public static string TypeCaption_EventGroup {
            get {
                return ResourceManager.GetString("TypeCaption_EventGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die "{0} - {1}" ähnelt.
        /// </summary>
        public static string TypeCaption_EventRow {
            get {
                return ResourceManager.GetString("TypeCaption_EventRow", resourceCulture);
            }
        }
    }
}
namespace DalbeNex.Mobile.Shared.Models {
    using System;
    
    /// <summary>
    /// Атрибут индексации Lucene: индексируемое свойство
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class LuceneIndexed : Attribute {
        
        public LuceneIndexed(bool analyzed = false) {
            // Analyzed defaults to false, so a marked property is indexed as a single untokenized
            // value unless it is set to true.
            this.Analyzed = analyzed;
        }
        
        /// <summary>
        /// Анализируется ли значение при индексации
        /// </summary>
        public bool Analyzed { get; private set; }
    }
    
    /// <summary>
    /// Сущность для синхронизации данных.
    /// </summary>
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class Beacon : BaseModel {
        
        /// <summary>
        /// Основной идентификатор.
        /// </summary>
        public int Major { get; set; }
        /// <summary>
        /// Дополнительный идентификатор.
        /// </summary>
        public int Minor { get; set; }
        /// <summary>
        /// Размещение батарейки
        /// </summary>
        public string PowerSupplyTypeString { get; set; }
        /// <summary>
        /// Размещение батарейки
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public BeaconPowerSupplyType? PowerSupplyType {
            get {
                BeaconPowerSupplyType result;
                // Parsing ignores case, so stored strings such as "battery" or "BATTERY" both map.
                // Any unknown, empty or null string yields null instead of throwing.
                if (Enum.TryParse(this.PowerSupplyTypeString, true, out result)) {
                    return result;
                }
                else {
                    return null;
                }
            }
            set {
                // Null clears the backing string so that the getter returns null again. The enum
                // name is stored, not its number, which keeps the JSON readable and survives
                // reordering of the enum.
                if (value.HasValue) {
                    this.PowerSupplyTypeString = value.ToString();
                }
                else {
                    this.PowerSupplyTypeString = null;
                }
            }
        }
        /// <summary>
        /// Id zоны действия
        /// </summary>
        public string AreaId { get; set; }
        /// <summary>
        /// Позиция по горизонтали
        /// </summary>
        public double PosX { get; set; }
        /// <summary>
        /// Позиция по вертикали
        /// </summary>
        public double PosY { get; set; }
        /// <summary>
        /// Тip бэкона
        /// </summary>
        public string InstallationTypeString { get; set; }
        /// <summary>
        /// Тip бэкона
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public BeaconInstallationType? InstallationType {
            get {
                BeaconInstallationType result;
                // Same case-insensitive parse as PowerSupplyType. Unrecognized values read as
                // null.
                if (Enum.TryParse(this.InstallationTypeString, true, out result)) {
                    return result;
                }
                else {
                    return null;
                }
            }
            set {
                if (value.HasValue) {
                    this.InstallationTypeString = value.ToString();
                }
                else {
                    this.InstallationTypeString = null;
                }
            }
        }
        /// <summary>
        /// Последняя дата замены батарейки
        /// </summary>
        public long LastBatteryChanged { get; set; }
        /// <summary>
        /// Последняя дата замены батарейки
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public DateTime LastBatteryChangedDateTime {
            // The stored long is milliseconds since 1970 in UTC. For example, 86400000 reads back
            // as 1970-01-02 00:00 UTC.
            get {
                return DateTimeHelper.GetUtcDateTimeFromMillis(LastBatteryChanged);
            }
            set {
                // Only the millisecond count is persisted, because the DateTime wrapper is ignored
                // by JSON. Any precision below one millisecond is lost on a round trip.
                this.LastBatteryChanged = DateTimeHelper.GetMillisecondsFrom1970(value);
            }
        }
        /// <summary>
        /// Последняя дата обновления позиции
        /// </summary>
        public long LastPositionSet { get; set; }
        /// <summary>
        /// Последняя дата обновления позиции
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public DateTime LastPositionSetDateTime {
            get {
                return DateTimeHelper.GetUtcDateTimeFromMillis(LastPositionSet);
            }
            set {
                this.LastPositionSet = DateTimeHelper.GetMillisecondsFrom1970(value);
            }
        }
        /// <summary>
        /// Дата приобретения устройства
        /// </summary>
        public long DeviceAquired { get; set; }
        /// <summary>
        /// Дата приобретения устройства
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public DateTime DeviceAquiredDateTime {
            get {
                return DateTimeHelper.GetUtcDateTimeFromMillis(DeviceAquired);
            }
            set {
                this.DeviceAquired = DateTimeHelper.GetMillisecondsFrom1970(value);
            }
        }
    }

    /// <summary>
    /// Сущность для синхронизации данных.
    /// </summary>
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class BeaconMessage : BaseModel {
        
        /// <summary>
        /// Сообщение
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// Дата начала
        /// </summary>
        public long Begin { get; set; }
        /// <summary>
        /// Дата начала
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public DateTime BeginDateTime {
            // Begin and End are millisecond timestamps, and the DateTime views are never
            // serialized. A zero End reads as the Unix epoch, not as "no end".
            get {
                return DateTimeHelper.GetUtcDateTimeFromMillis(this.Begin);
            }
            set {
                this.Begin = DateTimeHelper.GetMillisecondsFrom1970(value);
            }
        }
        /// <summary>
        /// Дата окончания
        /// </summary>
        public long End { get; set; }
        /// <summary>
        /// Дата окончания
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public DateTime EndDateTime {
            get {
                return DateTimeHelper.GetUtcDateTimeFromMillis(this.End);
            }
            set {
                this.End = DateTimeHelper.GetMillisecondsFrom1970(value);
            }
        }
        /// <summary>
        /// ID зоны дейсвтия
        /// </summary>
        public string BeaconRegionId { get; set; }
        /// <summary>
        /// Номер посещения
        /// </summary>
        public Nullable<int> VisitNumber { get; set; }
        /// <summary>
        /// Время в секундах с момента последнего посещения
        /// </summary>
        public Nullable<long> SecondsSinceLastVisit { get; set; }
        /// <summary>
        /// Тип объекта
        /// </summary>
        public string ObjectType { get; set; }
        /// <summary>
        /// Тип объекта
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public Nullable<SyncTypes> ObjectTypeEnumValue {
            get {
                SyncTypes result;
                // Case-insensitive parse of the stored type name; an unknown name gives null.
                if (Enum.TryParse<SyncTypes>(this.ObjectType, true, out result)) {
                    return result;
                }
                else {
                    return null;
                }
            }
            // When value is null, Nullable.ToString yields an empty string, not null. The getter
            // then parses that empty string and returns null again.
            set {
                this.ObjectType = value.ToString();
            }
        }
        /// <summary>
        /// ID объекта
        /// </summary>
        public string ObjectId { get; set; }
    }

    /// <summary>
    /// Сущность для синхронизации данных.
    /// </summary>
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class BeaconRegion : BaseModel {
        
        /// <summary>
        /// Название зоны
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Основной идентификатор.
        /// </summary>
        public int Major { get; set; }
        /// <summary>
        /// ID направления сообщения о посещении
        /// </summary>
        public string EventAnnouncerLocationId { get; set; }
        /// <summary>
        /// Это сообщение будет выведено в качественном предложении приглашения пользователя посетить эту самую зону.
        /// </summary>
        public string EventAnnouncerMessage { get; set; }
    }

    /// <summary>
    /// Сущность для синхронизации данных.
    /// </summary>
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class BeaconRegionHistoryItem {
        
        /// <summary>
        /// Идентификатор
        /// </summary>
        [LuceneUniqueIdentifier()]
        public Guid Id { get; set; }
        /// <summary>
        /// Event ID of region that caused this message
        /// </summary>
        public Guid RegionEventId { get; set; }
        /// <summary>
        /// Id региона для истории
        /// </summary>
        [LuceneIndexed(false)]
        public string RegionId { get; set; }
        /// <summary>
        /// Идентификатор сообщения
        /// </summary>
        public string GeneratedMessageId { get; set; }
        /// <summary>
        /// Дата события
        /// </summary>
        [LuceneIndexed(false)]
        public long EventOccurred { get; set; }
        /// <summary>
        /// Дата события
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public DateTime EventOccurredDateTime {
            // Converts the persisted millisecond value; only EventOccurred is indexed, not this
            // view.
            get {
                return DateTimeHelper.GetUtcDateTimeFromMillis(EventOccurred);
            }
            set {
                this.EventOccurred = DateTimeHelper.GetMillisecondsFrom1970(value);
            }
        }
        /// <summary>
        /// Тип события
        /// </summary>
        [LuceneIndexed(false)]
        public string TypeString { get; set; }
        /// <summary>
        /// Тип события
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public Nullable<RegionEventType> Type {
            get {
                RegionEventType result;
                if (Enum.TryParse(this.TypeString, true, out result)) {
                    return result;
                }
                else {
                    return null;
                }
            }
            // A null value is stored as an empty string rather than null; the getter still reads
            // it back as null.
            set {
                this.TypeString = value.ToString();
            }
        }
        /// <summary>
        /// Источник сообщения
        /// </summary>
        [LuceneIndexed(false)]
        public string MessageSourceString { get; set; }
        /// <summary>
        /// Источник сообщения
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public Nullable<BeaconMessageSource> MessageSource {
            get {
                BeaconMessageSource result;
                if (Enum.TryParse(this.MessageSourceString, true, out result)) {
                    return result;
                }
                else {
                    return null;
                }
            }
            set {
                // Unlike Type above, null is stored as a real null here.
                if (value.HasValue) {
                    this.MessageSourceString = value.ToString();
                }
                else {
                    this.MessageSourceString = null;
                }
            }
        }
    }

    /// <summary>
    /// Базовые настройки приложения.
    /// </summary>
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class BaseConfig {
        
        public const string C_defaultId = "default";
        
        public bool ShowDynamicEventPlanner;
        
        /// <summary>
        /// Флаг для включения модуля Referee.
        /// </summary>
        public bool ShowReferees;
        
        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public BaseConfig() {
            // There is a single config record under the fixed id "default". A deserialized copy
            // with the same id replaces it in the index.
            ID = C_defaultId;
        }
        
        /// <summary>
        /// Стандартный идентификатор
        /// </summary>
        [LuceneUniqueIdentifier()]
        public string ID { get; set; }
        /// <summary>
        /// Login
        /// </summary>
        public string LoginEdbId { get; set; }
        /// <summary>
        /// Доступные языки
        /// </summary>
        public string[] SupportedLanguages { get; set; }
        /// <summary>
        /// Default language
        /// </summary>
        public string DefaultLanguage {
            get {
                // The first supported language is the default. This throws if SupportedLanguages
                // is null or empty, so the array must always have at least one entry.
                return this.SupportedLanguages[0];
            }
        }
        /// <summary>
        /// Название выставки.
        /// Мультиязычный. Ключ - идентификатор языка, значение - перевод.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> ExhibitionName { get; set; }
        /// <summary>
        /// Дата выставки в формате строки.
        /// Мультиязычный. Ключ - идентификатор языка, значение - перевод.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> ExhibitionDateString { get; set; }
        /// <summary>
        /// Включить функцию триггеров области
        /// </summary>
        public bool ActivateRegionBeacons { get; set; }
        /// <summary>
        /// Включить функцию триггера позиции
        /// </summary>
        public bool ActivateOnlyWelcomeRegionBeacons { get; set; }
        /// <summary>
        /// Включить функцию триггеров расположения
        /// </summary>
        public bool ActivateLocationBeacons { get; set; }
        /// <summary>
        /// Использовать поддельные данные маяков
        /// </summary>
        public bool UseFakeBeacons { get; set; }
        /// <summary>
        /// Строка подключения для сетей отправки.
        /// </summary>
        public string NotificationHubConnectionString { get; set; }
        /// <summary>
        /// Имя пути для сетей обмена сообщениями.
        /// </summary>
        public string NotificationHubPath { get; set; }
        /// <summary>
        /// Строка App Secret для Android App Center.
        /// </summary>
        public string AndroidAppCenterSecret { get; set; }
        /// <summary>
        /// Строка App Secret для IOs App Center.
        /// </summary>
        public string iOSAppCenterSecret { get; set; }
        /// <summary>
        /// Данные правовой защиты. Ключ - идентификатор языка, значение - URL.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> DataProtectionLinks { get; set; }
        /// <summary>
        /// Домен для ссылок EdbId.
        /// </summary>
        public string FairSpecificLinkDomain { get; set; }
        /// <summary>
        /// Заголовок кнопки для производителей и продуктов на начальной странице
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> StartPageButtonExhibitorsAndProductsTitle { get; set; }
        /// <summary>
        /// Подзаголовок кнопки для производителей и продуктов
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> StartPageButtonExhibitorsAndProductsSubtitle { get; set; }
        /// <summary>
        /// Заголовок кнопки для событий
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> StartPageButtonEventsTitle { get; set; }
        /// <summary>
        /// Подзаголовок кнопки для событий
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> StartPageButtonEventsSubtitle { get; set; }
        /// <summary>
        /// Заголовок кнопки для ПКВ
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> StartPageButtonCarfinderTitle { get; set; }
        /// <summary>
        /// Подзаголовок кнопки для ПКВ
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> StartPageButtonCarfinderSubtitle { get; set; }
        /// <summary>
        /// Заголовок кнопки для новинок
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> StartPageButtonNewProductsTitle { get; set; }
        /// <summary>
        /// Текст в навбаре для цветных шаблонов
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> HighlightsNavbarTitle { get; set; }
        /// <summary>
        /// /// Текст в навбаре для окна "События"
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> EventsViewNavbarTitle { get; set; }
        /// <summary>
        /// Меняет агрумент bool на рекламу на весь экран
        /// </summary>
        public bool ShowAdView { get; set; }
        /// <summary>
        /// Если полноэкранная реклама включена, интервал в C_FullScreenAdInterval экземпляров страницы,
        /// кроме стартовой, должны быть перемещены до появления рекламы.
        /// </summary>
        public int FullScreenAdInterval { get; set; }
        /// <summary>
        /// Содержит баннерный идентификатор для iPhone / iPad & Android
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> StartBannerId { get; set; }
        /// <summary>
        /// Содержит баннерный идентификатор для iPhone / iPad & Android
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> ExhibitorProductListsBannerId { get; set; }
        /// <summary>
        /// Содержит баннерный идентификатор для iPhone / iPad & Android
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> EventPlannerListBannerId { get; set; }
        /// <summary>
        /// Содержит баннерный идентификатор для iPhone / iPad & Android
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> CMSPageBannerId { get; set; }
        /// <summary>
        /// Hexadecimal color for the primary color
        /// </summary>
        public string PrimaryColor { get; set; }
        /// <summary>
        /// Hexadecimal color for the secondary color
        /// </summary>
        public string SecondaryColor { get; set; }
        /// <summary>
        /// Hexadecimal color for the primary highlight color
        /// </summary>
        public string PrimaryHighlightColor { get; set; }
        /// <summary>
        /// Hexadecimal color for the secondary highlight color
        /// </summary>
        public string SecondaryHighlightColor { get; set; }
        /// <summary>
        /// Item state for the predefined CMS page "Afterwork"
        /// </summary>
        public bool ShowStaticCmsPageAfterwork { get; set; }
        /// <summary>
        /// Item state for the predefined CMS page "Beacons"
        /// </summary>
        public bool ShowStaticCmsPageBeacons { get; set; }
        /// <summary>
        /// Item state for the predefined CMS page "Contact"
        /// </summary>
        public bool ShowStaticCmsPageContact { get; set; }
        /// <summary>
        /// Item state for the predefined CMS page "Facts"
        /// </summary>
        public bool ShowStaticCmsPageFacts { get; set; }
        /// <summary>
        /// Item state for the predefined CMS page "Imprint"
        /// </summary>
        public bool ShowStaticCmsPageImprint { get; set; }
        /// <summary>
        /// Item state for the predefined CMS page "Privacy"
        /// </summary>
        public bool ShowStaticCmsPagePrivacy { get; set; }
        /// <summary>
        /// Item state for the predefined CMS page "SocialMedia"
        /// </summary>
        public bool ShowStaticCmsPageSocialMedia { get; set; }
        /// <summary>
        /// Item state for the predefined CMS page "Travel"
        /// </summary>
        public bool ShowStaticCmsPageTravel { get; set; }
    }

    /// <summary>
    /// Класс, описывающий настройки пользователя.
    /// </summary>
    [LuceneIndexConfigRef(LuceneIndexConfigId.UserDataIndex)]
    public class UserSettings {
        
        /// <summary>
        /// Стандартный идентификатор
        /// </summary>
        public const string C_defaultId = "default";
        
        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public UserSettings() {
            // One settings record per installation under the fixed id. The DeviceID is a fresh
            // GUID each time the constructor runs, so it stays stable only if the persisted record
            // is reloaded rather than rebuilt.
            ID = C_defaultId;
            DeviceID = Guid.NewGuid().ToString();
            LoginWasOffered = false;
            Email = null;
            AccessToken = null;
            // -1 is the marker for "never logged in"; LastLoginDateTime maps it to null.
            this._LastLoginDateTime = -1;
            // Chained assignment: all three notification flags start as true, so users opt out
            // rather than in.
            ReceiveEventNotifications =
            ReceiveExhibitorNotifications =
            ReceiveProductNotifications = true;
        }
        
        /// <summary>
        /// Стандартный идентификатор
        /// </summary>
        [LuceneUniqueIdentifier()]
        public string ID { get; set; }
        /// <summary>
        /// Идентификатор устройства
        /// </summary>
        public string DeviceID { get; set; }
        /// <summary>
        /// Был ли пользователь в прошлом предложен войти в систему
        /// </summary>
        public bool LoginWasOffered { get; set; }
        /// <summary>
        /// Электронный адрес
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// Токен доступа
        /// </summary>
        public string AccessToken { get; set; }

        /// <summary>
        /// Переменная, в которой хранится фактическая дата последнего входа в систему.
        /// Если значение = -1, то дата последнего входа не задана.
        /// </summary>
        public long _LastLoginDateTime { get; set; }
        /// <summary>
        /// Дата последнего входа в систему.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public Nullable<System.DateTime> LastLoginDateTime {
            get {
                // -1 is reserved for "unset". A real login at exactly 1 ms before the epoch would
                // be indistinguishable, which cannot happen for present-day dates.
                if ((this._LastLoginDateTime == -1)) {
                    return null;
                }
                else {
                    return DateTimeHelper.GetUtcDateTimeFromMillis(this._LastLoginDateTime);
                }
            }
            set {
                // Null is written back as -1 to keep the sentinel rule in the stored field.
                this._LastLoginDateTime = (value.HasValue ? DateTimeHelper.GetMillisecondsFrom1970(value.Value) : -1);
            }
        }
        /// <summary>
        /// Флаг, указывающий, активен ли вход в систему в данным момент.
        /// Тогда у нас есть АccessToken.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public bool IsLoggedIn {
            get {
                // The login state follows only the token's presence; an empty string still counts
                // as logged in.
                return (this.AccessToken != null);
            }
        }
        /// <summary>
        /// Получать ли уведомления о событиях
        /// </summary>
        public bool ReceiveEventNotifications { get; set; }
        /// <summary>
        /// Получение уведомления обно производителе
        /// </summary>
        public bool ReceiveExhibitorNotifications { get; set; }
        /// <summary>
        /// Получать ли уведомления о продукте
        /// </summary>
        public bool ReceiveProductNotifications { get; set; }
        /// <summary>
        /// Широта локации автомобиля
        /// </summary>
        public Nullable<double> CarLocationLatitude { get; set; }
        /// <summary>
        /// Долгота машины
        /// </summary>
        public Nullable<double> CarLocationLongitude { get; set; }
        /// <summary>
        /// Текст описания автомобиля
        /// </summary>
        public string CarFinderDescriptionText { get; set; }
        /// <summary>
        /// Возможность показать заголовок компаса в окне компаса
        /// </summary>
        public Nullable<bool> _ShouldDisplayCompassHeading { get; set; }
        /// <summary>
        /// Возможность показать заголовок компаса в окне компаса
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public bool ShouldDisplayCompassHeading {
            get {
                // The nullable backing field lets older stored settings without this key default
                // to showing the heading.
                if (this._ShouldDisplayCompassHeading.HasValue) {
                    return this._ShouldDisplayCompassHeading.Value;
                }
                // Default when never set is true.
                return true;
            }
            set {
                // Assigning always stores an explicit value, so the default no longer applies
                // after the first write.
                this._ShouldDisplayCompassHeading = value;
            }
        }
    }

    /// <summary>
    /// Сущность для синхронизации данных.
    /// </summary>
    public class Contact : BaseModel {
        
        /// <summary>
        /// Полное имя
        /// </summary>
        public string Fullname { get; set; }
        /// <summary>
        /// Компания
        /// </summary>
        public string Company { get; set; }
        /// <summary>
        /// Номер телефона
        /// </summary>
        public string Phone { get; set; }
        /// <summary>
        /// Электронный адрес
        /// </summary>
        public string Email { get; set; }
    }

    /// <summary>
    /// Базовый класс для всех событий - либо временных событий, либо объявлений о выставках.
    /// </summary>
    public abstract class EventBase : BaseModel, IAppDataModel {
        
        /// <summary>
        /// Кэшированное имя для сортировки.
        /// </summary>
        private string internalSortName;
        
        /// <summary>
        /// Читаемое название типа события
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public abstract string TypeCaption { get;}
        
        /// <summary>
        /// Вычисляет перечисляемый тип данного события - будь то тип событая, пространство для материала со скидками и т.д.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public abstract SyncTypes EventType { get;}
        /// <summary>
        /// Составной отображаемый идентификатор
        /// </summary>
        public string ShortId { get; set; }
        /// <summary>
        /// Заголовок в полной видимости
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// Заголовок в полном виде без вhml разметки
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public string TitlePlain {
            get {
                return CleanUpString(this.Title);
            }
        }
        /// <summary>
        /// Додаткове поле, якщо потрібно відображати відмінну від основного предмету назву в навігаційних елементах UI.
        /// </summary>
        public string NavigationTitle { get; set; }
        /// <summary>
        /// Название навигации без HTML-разметки
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public string NavigationTitlePlain {
            get {
                return CleanUpString(this.NavigationTitle);
            }
        }
        /// <summary>
        /// Заглавие элемента списка события.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public string ListItemTitle {
            get {
                // The navigation title wins when it has any non-whitespace text. Otherwise the
                // cleaned full title is used.
                if (String.IsNullOrWhiteSpace(this.NavigationTitle)) {
                    return this.TitlePlain;
                }
                else {
                    return this.NavigationTitlePlain;
                }
            }
        }
        /// <summary>
        /// Короткий вступительный текст со своего рода анонсом события.
        /// </summary>
        public string Introduction { get; set; }
        /// <summary>
        /// Подробное описание события.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Ссылка на видео к событию.
        /// </summary>
        public string YoutubeUrl { get; set; }
        /// <summary>
        /// Id для изображения миниатюры.
        /// </summary>
        public string ThumbnailId { get; set; }
        /// <summary>
        /// Внутреннее поле для быстрой сортировки.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public string InternalSortName {
            get {
                // The sort key is computed once and cached. Later changes to Title or
                // NavigationTitle are not reflected in it on this instance.
                if ((this.internalSortName == null)) {
                    this.internalSortName = CreateInternalSortName(this.ListItemTitle);
                }
                return this.internalSortName;
            }
        }
        /// <summary>
        /// Показывает ли кнопка внешний вид (при необходимости)?
        /// </summary>
        public bool ButtonIsActive { get; set; }
        /// <summary>
        /// Заголовок кнопки
        /// </summary>
        public string ButtonLabel { get; set; }
        /// <summary>
        /// Общедоступный URL-адрес кнопки
        /// </summary>
        public string ButtonUrl { get; set; }
    }

    /// <summary>
    /// The teaser class is used to promote exhibitors and events in the StartPageVM.
    /// </summary>
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class Teaser : BaseModel {
        
        /// <summary>
        /// The type of referenced object.
        /// This is important to know how this teaser relation behaves from target.
        /// </summary>
        public int ReferenceType { get; set; }
        /// <summary>
        /// The used display template to customize look & fell of teaser relation.
        /// For example exhibitor can be shown as normal list item or as large / featured teaser.
        /// </summary>
        public int DisplayType { get; set; }
        /// <summary>
        /// Some decoration flags that can be used to mark teasers as highlighted.
        /// </summary>
        public int Decoration { get; set; }
        /// <summary>
        /// Reference exhibitor information.
        /// This is the id of the referenced exhibitor, or the shortId of any event.
        /// It depends on the type and only one of the two fields is filled.
        /// </summary>
        public string ReferenceId { get; set; }
        /// <summary>
        /// If called object is external, is it called  by a web based url or mailto uri...
        /// </summary>
        public string AlternativeUrl { get; set; }
        /// <summary>
        /// The title of the teaser.
        /// This overrides every default title, including exhibitor names.
        /// If set to null or empty title from reference object is used, depending of the type.
        /// Otherwise this title is used if available.
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// Short content for this teaser.
        /// This is a generic content and can contain different information, depending
        /// of the DisplayType of this teaser.
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// Optional order field.
        /// </summary>
        public int Order { get; set; }
        /// <summary>
        /// Id of a referee if ReferenceType == Referee.
        /// </summary>
        public string RefereeId { get; set; }
        /// <summary>
        /// Company id of ReferenceType == Company, redundant to ReferenceId.
        /// </summary>
        public string CompanyId { get; set; }
        /// <summary>
        /// Location id if ReferenceType == Location
        /// </summary>
        public string LocationId { get; set; }
        /// <summary>
        /// If this is an event teaser, it contains the begin of this event,
        /// otherwise it is null.
        /// </summary>
        public Nullable<long> EventDate { get; set; }
        /// <summary>
        /// If this is an event teaser, it contains the begin of this event,
        /// otherwise it is null.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public Nullable<DateTime> EventDateTime {
            get {
                // A null timestamp maps to a null DateTime both ways, so teasers that are not
                // events keep these fields empty.
                if (!this.EventDate.HasValue) {
                    return null;
                }
                return DateTimeHelper.GetUtcDateTimeFromMillis(this.EventDate.Value);
            }
            set {
                // Converts only when a value is present; otherwise the stored long becomes null.
                this.EventDate = (value == null ? (long?)null : DateTimeHelper.GetMillisecondsFrom1970(value.Value));
            }
        }
        /// <summary>
        /// If this is an event teaser, it contains the begin of this event,
        /// otherwise it is null.
        /// </summary>
        public Nullable<long> Begin { get; set; }
        /// <summary>
        /// If this is an event teaser, it contains the begin of this event,
        /// otherwise it is null.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public Nullable<DateTime> BeginDateTime {
            get {
                if (!this.Begin.HasValue) {
                    return null;
                }
                return DateTimeHelper.GetUtcDateTimeFromMillis(this.Begin.Value);
            }
            set {
                this.Begin = (value == null ? (long?)null : DateTimeHelper.GetMillisecondsFrom1970(value.Value));
            }
        }
        /// <summary>
        /// If this is an event teaser, it contains the end of this event,
        /// otherwise it is null.
        /// </summary>
        public Nullable<long> End { get; set; }
        /// <summary>
        /// If this is an event teaser, it contains the end of this event,
        /// otherwise it is null.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public Nullable<DateTime> EndDateTime {
            get {
                if (!this.End.HasValue) {
                    return null;
                }
                return DateTimeHelper.GetUtcDateTimeFromMillis(this.End.Value);
            }
            set {
                this.End = (value == null ? (long?)null : DateTimeHelper.GetMillisecondsFrom1970(value.Value));
            }
        }
        /// <summary>
        /// Overrides a image that is inhertied from a related object.
        /// This id can be null, if the standard image of the related object shall be used.
        /// </summary>
        public string ImageId { get; set; }
        /// <summary>
        /// If a specify image is set for this teaser, this string stands for the used
        /// text color that shall be drawn in the given image.
        /// </summary>
        public string ImageTextColor { get; set; }
        /// <summary>
        /// If a specify image is set for this teaser, this string stands for the copyright
        /// that shall be displayed as image title.
        /// </summary>
        public string ImageCopyright { get; set; }
    }

    /// <summary>
    /// Описывает событие, которое происходит в назначенное время. Принимает место и занимает определенное время.
    /// </summary>
    public abstract class TimedEvent : EventBase {
        
        /// <summary>
        /// Сущность, в которой проводится это мероприятие.
        /// </summary>
        public string Location_ID { get; set; }
        /// <summary>
        /// Время начала.
        /// </summary>
        public long Begin { get; set; }
        /// <summary>
        /// Время начала.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public DateTime BeginDateTime {
            get {
                return DateTimeHelper.GetUtcDateTimeFromMillis(Begin);
            }
            set {
                Begin = DateTimeHelper.GetMillisecondsFrom1970(value);
            }
        }
        /// <summary>
        /// Время начала
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public DateTime BeginDateTimeNuremberg {
            // Begin is interpreted in Nuremberg local time for display, while BeginDateTime stays
            // in UTC. The two differ by the local offset, for example one hour in winter and two
            // in summer.
            get {
                return DateTimeHelper.GetNurembergTimeFromMillis(Begin);
            }
        }
        /// <summary>
        /// Конец времени.
        /// </summary>
        public Nullable<long> End { get; set; }
        /// <summary>
        /// Конец времени.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public Nullable<DateTime> EndDateTime {
            get {
                if (!this.End.HasValue) {
                    return null;
                }
                return DateTimeHelper.GetUtcDateTimeFromMillis(this.End.Value);
            }
            set {
                this.End = (value == null ? (long?)null : DateTimeHelper.GetMillisecondsFrom1970(value.Value));
            }
        }
        /// <summary>
        /// Конец времени
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public Nullable<DateTime> EndDateTimeNuremberg {
            // Null End stays null here as well. That is why EndTimeFormatted returns an empty
            // string and TimeIntervalFormatted shows only the start.
            get {
                if (!this.End.HasValue) {
                    return null;
                }
                return DateTimeHelper.GetNurembergTimeFromMillis(this.End.Value);
            }
        }
        /// <summary>
        /// Start time formatted
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public string StartTimeFormatted {
            get {
                // Formatting uses Nuremberg time, so displayed times match the fair's venue
                // regardless of the device's time zone.
                return DateTimeHelper.FormatShortTimeString(BeginDateTimeNuremberg);
            }
        }
        /// <summary>
        /// Start date formatted
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public string StartDateFormatted {
            get {
                return DateTimeHelper.FormatLongDateString(BeginDateTimeNuremberg);
            }
        }
        /// <summary>
        /// End time formatted
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public string EndTimeFormatted {
            get {
                // With no end time the formatter is never called on a null value.
                if (!this.End.HasValue) {
                    return String.Empty;
                }
                return DateTimeHelper.FormatShortTimeString(EndDateTimeNuremberg.Value);
            }
        }
        /// <summary>
        /// Formatted interval time.
        /// If interval has valid start and end date (i.e. End has a value), a combined string (Begin - End) is returned,
        /// otherwise only the begin time is returned formatted according to device's "ShortTime" format.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        public string TimeIntervalFormatted {
            get {
                // Events without an end show only the start time.
                if (!this.End.HasValue) {
                    return this.StartTimeFormatted;
                }
                // The line break after the dash places the end time on a second line, for example
                // "10:00 -" followed by "11:30".
                return (this.StartTimeFormatted + (" - \n" + this.EndTimeFormatted));
            }
        }
    }

    /// <summary>
    /// Объект синхронизируемых данных.
    /// </summary>
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class ExhibitionSubject : BaseModel {
        
        /// <summary>
        /// Название
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// Описание
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Порядок
        /// </summary>
        public int Order { get; set; }
        /// <summary>
        /// Hex-цвет
        /// </summary>
        public string HexColor { get; set; }
        /// <summary>
        /// EdbID
        /// </summary>
        public string EdbId { get; set; }
    }

    /// <summary>
    /// Сущность для синхронизации данных.
    /// </summary>
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class ExhibitionSubjectCategory : BaseModel {
        
        /// <summary>
        /// Идентификатор тематики выставки
        /// </summary>
        public string SubjectId { get; set; }
        /// <summary>
        /// Идентификатор категории
        /// </summary>
        public string CategoryId { get; set; }
    }

    /// <summary>
    /// Сущность для синхронизации данных.
    /// </summary>
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class HallGroup : BaseModel {
        
        /// <summary>
        /// Порядок легенды
        /// </summary>
        public int LegendOrder { get; set; }
        /// <summary>
        /// Название
        /// </summary>
        public string Caption { get; set; }
        /// <summary>
        /// Цвет
        /// </summary>
        public string Color { get; set; }
        /// <summary>
        /// EdbId
        /// </summary>
        public string EdbId { get; set; }
    }

    /// <summary>
    /// Переход: лестница, лифт или эскалатор.
    /// </summary>
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class Transition : Poi {
    }

    /// <summary>
    /// Сущность для синхронизации данных.
    /// </summary>
    [LuceneIndexConfigRef(LuceneIndexConfigId.SyncDataIndex)]
    public class ExhibitorContact : BaseModel {
        
        /// <summary>
        /// ID контакта в EDB
        /// </summary>
        public string EdbID { get; set; }
        /// <summary>
        /// ID производителя
        /// </summary>
        [LuceneIndexed(false)]
        public string ExhibitorID { get; set; }
        /// <summary>
        /// Фамилия
        /// </summary>
        public string Lastname { get; set; }
        /// <summary>
        /// Имя
        /// </summary>
        public string Firstname { get; set; }
        /// <summary>
        /// Адрес электронной почты
        /// </summary>
        public string Email { get; set; }
    }

    /// <summary>
    /// Индексация атрибута для объекта Lucene: Настроить ссылку индекса
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class LuceneIndexConfigRef : Attribute {
        
        public LuceneIndexConfigRef(LuceneIndexConfigId luceneIndexConfigId) {
            this.LuceneIndexConfigId = luceneIndexConfigId;
        }
        
        /// <summary>
        /// The lucene index configuration for this model
        /// </summary>
        public LuceneIndexConfigId LuceneIndexConfigId { get; private set;}
    }

    /// <summary>
    /// Lucene indexation atribute: Unique identifier
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class LuceneUniqueIdentifier : Attribute {
    }

    /// <summary>
    /// Описывает уведомление с содержимым и типом
    /// </summary>
    public class Notification {
        
        /// <summary>
        /// Builds a Notification from a raw platform push payload. The JSON is deserialized into
        /// the platform-specific shape first, then mapped by the matching private Create overload;
        /// any platform value other than Ios or Android throws ArgumentException naming the value.
        /// </summary>
        public static Notification Create(string payload, NotificationPlatform platform) {
            switch (platform) {
                case NotificationPlatform.iOS:
                    return Create(Newtonsoft.Json.JsonConvert.DeserializeObject<IosNotification>(payload));
                case NotificationPlatform.Android:
                    return Create(Newtonsoft.Json.JsonConvert.DeserializeObject<AndroidNotification>(payload));
                default:
                    throw new ArgumentException(String.Format("Encountered unexpected value '{0}' for enum NotificationPlatform.", platform.ToString()));
            }
        }
        
        /// <summary>
        /// Maps a deserialized Android payload onto a new Notification. FrameworkData is
        /// dereferenced without a check, so a payload lacking that object fails here.
        /// </summary>
        private static Notification Create(AndroidNotification platformNotification) {
            Notification notification = new Notification();
            notification.Message = platformNotification.FrameworkData.Message;
            // On Android the custom data sits inside FrameworkData. When it is absent the
            // notification falls back to Custom, so a plain text push with no extra fields is
            // still shown as a custom message. CreationDate, ObjectType and ObjectId are left at
            // their defaults on this path.
            if ((platformNotification.FrameworkData.CustomData != null)) {
                platformNotification.FrameworkData.CustomData.Assimilate(notification);
            }
            else {
                notification.NotificationType = NotificationType.Custom;
            }
            return notification;
        }
        
        /// <summary>
        /// Maps a deserialized iOS payload onto a new Notification; FrameworkData is dereferenced
        /// without a check.
        /// </summary>
        private static Notification Create(IosNotification platformNotification) {
            Notification notification = new Notification();
            // The iOS alert text becomes the message; Android reads FrameworkData.Message instead.
            notification.Message = platformNotification.FrameworkData.Alert;
            // On iOS the custom data sits beside FrameworkData rather than inside it, unlike
            // Android. The Custom fallback applies when it is missing.
            if ((platformNotification.CustomData != null)) {
                platformNotification.CustomData.Assimilate(notification);
            }
            else {
                notification.NotificationType = NotificationType.Custom;
            }
            return notification;
        }
        
        /// <summary>
        /// Automatic notification for a changed object. Message stays null, so the text shown to
        /// the user has to come from elsewhere, keyed by ObjectType and ChangeElement.
        /// </summary>
        public static Notification CreateChangeNotification(string objectId, SyncTypes objectType, NotificationChangeElement changeElement) {
            Notification notification = new Notification();
            notification.ChangeElement = changeElement;
            notification.ChangeType = NotificationChangeType.Change;
            // CreationDate is always UTC in the factory methods, matching the property's
            // documented contract.
            notification.CreationDate = DateTime.UtcNow;
            notification.Message = null;
            notification.NotificationType = NotificationType.Automatic;
            notification.ObjectType = objectType;
            notification.ObjectId = objectId;
            return notification;
        }
        
        /// <summary>
        /// Automatic notification for a removed object. ChangeElement is null because a delete has
        /// no single changed element.
        /// </summary>
        public static Notification CreateDeleteNotification(string objectId, SyncTypes objectType) {
            Notification notification = new Notification();
            notification.ChangeElement = null;
            notification.ChangeType = NotificationChangeType.Delete;
            notification.CreationDate = DateTime.UtcNow;
            notification.Message = null;
            notification.NotificationType = NotificationType.Automatic;
            notification.ObjectType = objectType;
            notification.ObjectId = objectId;
            return notification;
        }
        
        /// <summary>
        /// Free-text notification with no object reference; ChangeType and ObjectType are null,
        /// which separates it from automatic ones.
        /// </summary>
        public static Notification CreateCustomNotification(string message) {
            Notification notification = new Notification();
            notification.ChangeElement = null;
            notification.ChangeType = null;
            notification.CreationDate = DateTime.UtcNow;
            notification.Message = message;
            notification.NotificationType = NotificationType.Custom;
            notification.ObjectType = null;
            notification.ObjectId = null;
            return notification;
        }
        
        /// <summary>
        /// Beacon notification carrying its own message and an optional object reference.
        /// ObjectType may be null while id is set.
        /// </summary>
        public static Notification CreateBeaconNotification(string message, string id, Nullable<SyncTypes> objectType) {
            Notification notification = new Notification();
            notification.ChangeElement = null;
            notification.ChangeType = null;
            notification.CreationDate = DateTime.UtcNow;
            notification.Message = message;
            notification.NotificationType = NotificationType.Beacon;
            notification.ObjectType = objectType;
            notification.ObjectId = id;
            return notification;
        }
        
        /// <summary>
        /// Private so that instances come only from the factory methods above, which set
        /// NotificationType and the related fields consistently.
        /// </summary>
        private Notification() {
        }
        
        /// <summary>
        /// Element that has changed. Not set, if no change, or no changable element (yet)
        /// </summary>
        public Nullable<NotificationChangeElement> ChangeElement { get; internal set; }
        
        /// <summary>
        /// Type of change that has occurred. Not set, if no change was recognized.
        /// </summary>
        public Nullable<NotificationChangeType> ChangeType { get; internal set; }
        
        /// <summary>
        /// Text of the message that was sent
        /// </summary>
        public string Message { get; internal set; }
        
        /// <summary>
        /// Type of notification
        /// </summary>
        public NotificationType NotificationType { get; internal set; }
        
        /// <summary>
        /// UTC creation date of this time
        /// </summary>
        public DateTime CreationDate { get; internal set; }
        
        /// <summary>
        /// Type of the object in the hierarchy, optionally null
        /// </summary>
        public Nullable<SyncTypes> ObjectType { get; internal set; }
        
        /// <summary>
        /// Id of the object in the hierarchy, optionally null
        /// </summary>
        public string ObjectId { get; internal set; }
        
        /// <summary>
        /// Serializes this notification in the iOS payload shape; Create reads back what this
        /// writes.
        /// </summary>
        public string GenerateIosPayload() {
            return IosNotification.Create(this).GeneratePayload();
        }
        
        /// <summary>
        /// Serializes this notification in the Android payload shape, the counterpart of Create
        /// with NotificationPlatform.Android.
        /// </summary>
        public string GenerateAndroidPayload() {
            return AndroidNotification.Create(this).GeneratePayload();
        }
    }
}
