// Namespaces the point-of-sale files import and take nothing from.
namespace Common.High_LowYerActions { }
namespace Common.Lists_And_Arrays_Classes { }
namespace Common.SettingClasses { }
namespace Common.ThemesClasses { }
namespace DataModel.Epos_Data_Classes { }
namespace DataModel.Notifications_Classes { }
namespace DataModel.PrintingModel_Classes { }
namespace DataModel.Reports.CustomReport { }
namespace DataModel.Repository { }
namespace DataModel.SubCategory_Classes { }
namespace DataModel.Visual_Data_Classes { }
namespace DataModel.VisualProductSizes_Data_Classes { }
namespace DataModel.VuochersDataModel { }
namespace IRepository.SettingsRepistoryClasses.PrintRepisotoryClasses { }
namespace IRepository.SettingsRepistoryClasses.SQLRepisotoryClasses { }
namespace POSReports.AppSettingClasses { }
namespace ReportModel { }
