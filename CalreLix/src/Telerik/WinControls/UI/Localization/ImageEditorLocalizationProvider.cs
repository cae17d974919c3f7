/*
 * Maps image-editor string ids to fixed English text through one switch over the id. Dialogs read
 * through the provider's CurrentProvider; SharpenDialog.LocalizeStrings, for example, fetches its
 * title, amount label and Reset caption this way. Ids are grouped by prefix for the command
 * tooltips, each dialog, crop, shape types, zoom and command names. Any id not listed yields an
 * empty string rather than an exception.
 */
using Telerik.WinControls.Localization;

namespace Telerik.WinControls.UI.Localization
{
    /// <summary>
    /// Public and unsealed, so a subclass can override GetLocalizedString to return other languages
    /// for the same ids.
    /// </summary>
    public class ImageEditorLocalizationProvider : LocalizationProvider<ImageEditorLocalizationProvider>
    {
        /// <summary>
        /// A pure lookup with no state: the same id always returns the same text.
        /// </summary>
        public override string GetLocalizedString(string id)
        {
            // Matching on a string switch is exact and case-sensitive; a null id matches no case
            // and falls through to the empty-string return.
            switch (id)
            {
                case "OpenCommandTooltip":
                    return "Open Image";
                case "SaveCommandTooltip":
                    return "Save Image";
                case "UndoCommandTooltip":
                    return "Undo";
                case "RedoCommandTooltip":
                    return "Redo";
                // Each dialog has its own ids even where the text repeats, such as "Width" here
                // and below, so overrides can translate them separately.
                case "ResizeDialogTitle":
                    return "Resize";
                case "ResizeDialogImageSize":
                    return "Image Size (px)";
                case "ResizeDialogWidth":
                    return "Width";
                case "ResizeDialogHeight":
                    return "Height";
                case "ResizeDialogRelativeSize":
                    return "Relative Size (%)";
                // Relative width and height reuse the same captions as the pixel fields; only the
                // group label above tells them apart.
                case "ResizeDialogRelativeWidth":
                    return "Width";
                case "ResizeDialogRelativeHeight":
                    return "Height";
                case "ResizeDialogPreserveAspectRatio":
                    return "Preserve Aspect Ratio";
                case "ResizeDialogReset":
                    return "Reset";
                // Canvas resize keeps its own Width, Height and Reset ids apart from the plain
                // Resize dialog.
                case "CanvasResizeDialogTitle":
                    return "Resize Canvas";
                case "CanvasResizeDialogCanvasSize":
                    return "Canvas Size";
                case "CanvasResizeDialogWidth":
                    return "Width";
                case "CanvasResizeDialogHeight":
                    return "Height";
                case "CanvasResizeDialogImageAlignment":
                    return "Image Alignment";
                case "CanvasResizeDialogBackground":
                    return "Background";
                case "CanvasResizeDialogReset":
                    return "Reset";
                // Round-corners dialog captions; "Background" and "Border Color" repeat under
                // other dialogs with distinct ids.
                case "RoundCornersDialogTitle":
                    return "Round Corners";
                case "RoundCornersDialogRadius":
                    return "Radius";
                case "RoundCornersDialogBackground":
                    return "Background";
                case "RoundCornersDialogBorderThickness":
                    return "Border Thickness";
                case "RoundCornersDialogBorderColor":
                    return "Border Color";
                case "RoundCornersDialogReset":
                    return "Reset";
                // Crop has only accept and cancel captions, with no title or reset id.
                case "CropAccept":
                    return "Accept";
                case "CropCancel":
                    return "Cancel";
                case "DrawTextDialogTitle":
                    return "Draw Text";
                case "DrawTextDialogText":
                    return "Text";
                // This entry returns sample text rather than a caption.
                case "DrawTextDialogYourTextHere":
                    return "Your Text Here...";
                case "DrawTextDialogFontSize":
                    return "Font Size";
                // Matching is exact, so a caller must pass this id character for character to get
                // the text.
                case "DrawTextDialogTextColort":
                    return "Text Color";
                case "DrawTextDialogHorizontalPosition":
                    return "Horizontal Position";
                case "DrawTextDialogVerticalPosition":
                    return "Vertical Position";
                case "DrawTextDialogRotation":
                    return "Rotation";
                case "DrawTextDialogReset":
                    return "Reset";
                // Plain draw dialog offers brush size and color but no reset id.
                case "DrawDialogTitle":
                    return "Draw";
                case "DrawDialogBrushSize":
                    return "Brush Size";
                case "DrawDialogBrushColor":
                    return "Brush Color";
                case "DrawShapeDialogTitle":
                    return "Draw Shape";
                case "DrawShapeDialogShape":
                    return "Shape";
                case "DrawShapeDialogShapeFill":
                    return "Shape Fill";
                case "DrawShapeDialogBorderThickness":
                    return "Border Thickness";
                case "DrawShapeDialogBorderColor":
                    return "Border Color";
                // Shape type names stand apart from the Draw Shape dialog ids, so shape lists can
                // be localized on their own.
                case "ShapeTypeRectangle":
                    return "Rectangle";
                case "ShapeTypeSquare":
                    return "Square";
                case "ShapeTypeEllipse":
                    return "Ellipse";
                case "ShapeTypeCircle":
                    return "Circle";
                case "ShapeTypeLine":
                    return "Line";
                case "ShapeTypeFreeflow":
                    return "Freeflow";
                // Hue, saturation and contrast-and-brightness dialogs each end with their own
                // Reset id.
                case "HueDialogTitle":
                    return "Hue";
                case "HueDialogHueShift":
                    return "Hue Shift";
                case "HueDialogReset":
                    return "Reset";
                case "SaturationDialogTitle":
                    return "Saturation";
                case "SaturationDialogSaturation":
                    return "Saturation";
                case "SaturationDialogReset":
                    return "Reset";
                case "ContrastAndBrightnessDialogTitle":
                    return "Contrast & Brightness";
                case "ContrastAndBrightnessDialogBrightness":
                    return "Brightness";
                case "ContrastAndBrightnessDialogContrast":
                    return "Contrast";
                case "ContrastAndBrightnessDialogReset":
                    return "Reset";
                // These three ids are the ones SharpenDialog.LocalizeStrings requests for its
                // title, amount label and Reset button.
                case "SharpenDialogTitle":
                    return "Sharpen";
                case "SharpenDialogAmount":
                    return "Amount";
                case "SharpenDialogReset":
                    return "Reset";
                // Blur mirrors Sharpen's three ids with its own prefix.
                case "BlurDialogTitle":
                    return "Blur";
                case "BlurDialogAmount":
                    return "Amount";
                case "BlurDialogReset":
                    return "Reset";
                // A single zoom-related id.
                case "ZoomFactorAuto":
                    return "Auto";
                // Command names: "CommandsTransform", "CommandsAdjust" and "CommandsEffects" name
                // groups, and the ids after each name the commands listed under it.
                case "CommandsTransform":
                    return "Transform";
                case "CommandsResize":
                    return "Resize";
                case "CommandsCanvasResize":
                    return "Canvas Resize";
                case "CommandsRotate90":
                    return "Rotate 90";
                case "CommandsRotate180":
                    return "Rotate 180";
                case "CommandsRotate270":
                    return "Rotate 270";
                case "CommandsRoundCorners":
                    return "Round Corners";
                case "CommandsFlipHorizontal":
                    return "Flip Horizontal";
                case "CommandsFlipVertical":
                    return "Flip Vertical";
                case "CommandsCrop":
                    return "Crop";
                case "CommandsDrawText":
                    return "Draw Text";
                case "CommandsDraw":
                    return "Draw";
                case "CommandsDrawShape":
                    return "Draw Shape";
                case "CommandsPan":
                    return "Pan";
                case "CommandsAdjust":
                    return "Adjust";
                case "CommandsHue":
                    return "Hue";
                case "CommandsSaturation":
                    return "Saturation";
                case "CommandsContrast":
                    return "Contrast";
                // The returned text here contains no space, unlike the other multi-word command
                // names.
                case "CommandsInvertColors":
                    return "InvertColors";
                case "CommandsEffects":
                    return "Effects";
                case "CommandsSharpen":
                    return "Sharpen";
                case "CommandsBlur":
                    return "Blur";
            }
            // Reached for any id with no case, including null; callers that assign the result to
            // Text end up with an empty caption.
            return string.Empty;
        }
    }
}
