namespace BusinessNameGenerator.Core.Localization {
    using System;
    using System.Reflection;
    
    
    /// <summary>
    ///    Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class AppResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppResources() {
        }
        
        /// <summary>
        ///   Возврат кэшированного экземпляра ResourceManager, использованного этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BusinessNameGenerator.Core.Localization.AppResources", typeof(AppResources).GetTypeInfo().Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Add.
        /// </summary>
        internal static string AddAlcoholTypeViewModel_Add {
            get {
                return ResourceManager.GetString("AddAlcoholTypeViewModel.Add", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Name.
        /// </summary>
        internal static string AddAlcoholTypeViewModel_Name {
            get {
                return ResourceManager.GetString("AddAlcoholTypeViewModel.Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Add.
        /// </summary>
        internal static string AddAlcoholViewModel_Add {
            get {
                return ResourceManager.GetString("AddAlcoholViewModel.Add", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Name.
        /// </summary>
        internal static string AddAlcoholViewModel_Name {
            get {
                return ResourceManager.GetString("AddAlcoholViewModel.Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Percentage value.
        /// </summary>
        internal static string AddAlcoholViewModel_PercentageValue {
            get {
                return ResourceManager.GetString("AddAlcoholViewModel.PercentageValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Add alcohol.
        /// </summary>
        internal static string AlcoholsViewModel_AddAlcohol {
            get {
                return ResourceManager.GetString("AlcoholsViewModel.AddAlcohol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Alcohols.
        /// </summary>
        internal static string AlcoholsViewModel_Alcohols {
            get {
                return ResourceManager.GetString("AlcoholsViewModel.Alcohols", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Delete.
        /// </summary>
        internal static string AlcoholsViewModel_Delete {
            get {
                return ResourceManager.GetString("AlcoholsViewModel.Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Name.
        /// </summary>
        internal static string AlcoholsViewModel_Name {
            get {
                return ResourceManager.GetString("AlcoholsViewModel.Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Save.
        /// </summary>
        internal static string AlcoholsViewModel_Save {
            get {
                return ResourceManager.GetString("AlcoholsViewModel.Save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Add.
        /// </summary>
        internal static string AlcoholTypesViewModel_Add {
            get {
                return ResourceManager.GetString("AlcoholTypesViewModel.Add", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Alcohol types.
        /// </summary>
        internal static string AlcoholTypesViewModel_AlcoholTypes {
            get {
                return ResourceManager.GetString("AlcoholTypesViewModel.AlcoholTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Info.
        /// </summary>
        internal static string CalculateResultViewModel_Info {
            get {
                return ResourceManager.GetString("CalculateResultViewModel.Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Done.
        /// </summary>
        internal static string CountryLimitViewModel_Done {
            get {
                return ResourceManager.GetString("CountryLimitViewModel.Done", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Limit.
        /// </summary>
        internal static string CountryLimitViewModel_Limit {
            get {
                return ResourceManager.GetString("CountryLimitViewModel.Limit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Limit.
        /// </summary>
        internal static string CountryLimitViewModel_Limit1 {
            get {
                return ResourceManager.GetString("CountryLimitViewModel.Limit1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Select a country.
        /// </summary>
        internal static string CountryLimitViewModel_SelectCountry {
            get {
                return ResourceManager.GetString("CountryLimitViewModel.SelectCountry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Delete.
        /// </summary>
        internal static string EditAlcoholViewModel_Delete {
            get {
                return ResourceManager.GetString("EditAlcoholViewModel.Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Name.
        /// </summary>
        internal static string EditAlcoholViewModel_Name {
            get {
                return ResourceManager.GetString("EditAlcoholViewModel.Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Percentage value.
        /// </summary>
        internal static string EditAlcoholViewModel_PercentageValue {
            get {
                return ResourceManager.GetString("EditAlcoholViewModel.PercentageValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Save.
        /// </summary>
        internal static string EditAlcoholViewModel_Save {
            get {
                return ResourceManager.GetString("EditAlcoholViewModel.Save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Calculate BAC.
        /// </summary>
        internal static string HomeViewModel_Calculate {
            get {
                return ResourceManager.GetString("HomeViewModel.Calculate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Continue.
        /// </summary>
        internal static string InputDataViewModel_Continue {
            get {
                return ResourceManager.GetString("InputDataViewModel.Continue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Duration.
        /// </summary>
        internal static string InputDataViewModel_Duration {
            get {
                return ResourceManager.GetString("InputDataViewModel.Duration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Gender.
        /// </summary>
        internal static string InputDataViewModel_Gender {
            get {
                return ResourceManager.GetString("InputDataViewModel.Gender", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Start time.
        /// </summary>
        internal static string InputDataViewModel_StartTime {
            get {
                return ResourceManager.GetString("InputDataViewModel.StartTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Weight.
        /// </summary>
        internal static string InputDataViewModel_Weight {
            get {
                return ResourceManager.GetString("InputDataViewModel.Weight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Add.
        /// </summary>
        internal static string SelectAlcoholViewModel_Add {
            get {
                return ResourceManager.GetString("SelectAlcoholViewModel.Add", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Add alcohol.
        /// </summary>
        internal static string SelectAlcoholViewModel_AddAlcohol {
            get {
                return ResourceManager.GetString("SelectAlcoholViewModel.AddAlcohol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Alcohol.
        /// </summary>
        internal static string SelectAlcoholViewModel_Alcohol {
            get {
                return ResourceManager.GetString("SelectAlcoholViewModel.Alcohol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Alcohol content.
        /// </summary>
        internal static string SelectAlcoholViewModel_AlcoholContent {
            get {
                return ResourceManager.GetString("SelectAlcoholViewModel.AlcoholContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Calculate.
        /// </summary>
        internal static string SelectAlcoholViewModel_Calculate {
            get {
                return ResourceManager.GetString("SelectAlcoholViewModel.Calculate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Delete.
        /// </summary>
        internal static string SelectAlcoholViewModel_Delete {
            get {
                return ResourceManager.GetString("SelectAlcoholViewModel.Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Quantity.
        /// </summary>
        internal static string SelectAlcoholViewModel_Quantity {
            get {
                return ResourceManager.GetString("SelectAlcoholViewModel.Quantity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Save.
        /// </summary>
        internal static string SelectAlcoholViewModel_Save {
            get {
                return ResourceManager.GetString("SelectAlcoholViewModel.Save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Type.
        /// </summary>
        internal static string SelectAlcoholViewModel_Type {
            get {
                return ResourceManager.GetString("SelectAlcoholViewModel.Type", resourceCulture);
            }
        }
    }
}
