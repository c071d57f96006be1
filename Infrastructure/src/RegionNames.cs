/*
 * Holds the region names shared by code that places views into screen areas.
 */
namespace Infrastructure
{
   public class RegionNames
   {
     public static readonly string ToolbarRegion = "ToolbarRegion";
     public static readonly string CategoryRegion = "CategoryRegion";
     public static readonly string ContentRegion = "ContentRegion";
     /// <summary>
     /// The value differs from the field name, so lookups must use "StatusRegion".
     /// </summary>
     public static readonly string StatusBarRegion = "StatusRegion";
     public static readonly string PopupRegion = "PopupRegion";

   }
}
