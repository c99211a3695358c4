using System;
using System.Collections.Generic;
using System.Drawing;

namespace ComicReader
{
    /// <summary>
    /// Finds the speech balloon under a point of a page, for sizing the lens.
    /// </summary>
    public static class TextDetection
    {
        /// <summary>
        /// Within searchSize centred on the point, clipped to the page, grows the region of pixels
        /// whose grey (0..31) lies within sensitivity of the grey at the point, through each
        /// pixel's four neighbours, and returns its bounding box in page pixels. A region that
        /// reaches the edge of the search area, or a point outside the page, gives an empty
        /// Rectangle.
        /// </summary>
        public static Rectangle DetectText(Bitmap bitmap, Point point, int sensitivity, Size searchSize)
        {
            Rectangle area = new Rectangle(point.X - searchSize.Width / 2, point.Y - searchSize.Height / 2,
                                           searchSize.Width, searchSize.Height);
            area.Intersect(new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            if (!area.Contains(point))
            {
                return Rectangle.Empty;
            }
            ByteImage image = new ByteImage(bitmap, false);
            int grey = image.getGreyPixel(point.X, point.Y);
            bool[] visited = new bool[area.Width * area.Height];
            Stack<Point> open = new Stack<Point>();
            open.Push(point);
            visited[(point.Y - area.Y) * area.Width + point.X - area.X] = true;
            int left = point.X, right = point.X, top = point.Y, bottom = point.Y;
            while (open.Count > 0)
            {
                Point p = open.Pop();
                if (p.X == area.Left || p.X == area.Right - 1 || p.Y == area.Top || p.Y == area.Bottom - 1)
                {
                    return Rectangle.Empty;
                }
                left = Math.Min(left, p.X);
                right = Math.Max(right, p.X);
                top = Math.Min(top, p.Y);
                bottom = Math.Max(bottom, p.Y);
                foreach (Point next in new Point[] { new Point(p.X - 1, p.Y), new Point(p.X + 1, p.Y),
                                                     new Point(p.X, p.Y - 1), new Point(p.X, p.Y + 1) })
                {
                    int index = (next.Y - area.Y) * area.Width + next.X - area.X;
                    if (!visited[index] && Math.Abs(image.getGreyPixel(next.X, next.Y) - grey) <= sensitivity)
                    {
                        visited[index] = true;
                        open.Push(next);
                    }
                }
            }
            return Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
        }
    }
}
