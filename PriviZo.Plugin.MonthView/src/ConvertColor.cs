/*
 * Unpacks a 32-bit ARGB integer into 0-255 channels by masking and shifting; 0x80FF4020 gives
 * alpha 128, red 255, green 64, blue 32.
 */
namespace PriviZo.Plugin {
	public static class ConvertColor {
		public static int GetRed(int androidColor) {
			int red = (androidColor & 0x00FF0000) >> 16;
			return red;
		}
		public static int GetGreen(int androidColor) {
			int green = (androidColor & 0x0000FF00) >> 8;
			return green;
		}
		public static int GetBlue(int androidColor) {
			int blue = (androidColor & 0x000000FF);
			return blue;
		}
		public static int getAlpha(int androidColor) {
			// The uint cast makes the shift logical, so alpha stays in 0-255 even for negative
			// inputs.
			int alpha = (int)(((uint)androidColor >> 24) & 0xFF);
			return alpha;
		}			
	}
}
