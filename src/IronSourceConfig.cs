/*
 * Banner position and size choices, numbered from 1; using the obsolete TABLET_BANNER gives a
 * compiler warning.
 */
using UnityEngine;

/// <summary>
/// Banner位置配置
/// </summary>
public enum IronSourceBannerPosition{
	TOP = 1,
	BOTTOM = 2
};

/// <summary>
/// Banner大小配置
/// </summary>
public enum IronSourceBannerSize{
	BANNER = 1,
	LARGE_BANNER = 2,
	RECTANGLE_BANNER = 3,
	[System.Obsolete("TABLET_BANNER is deprecated and should not be used")]
	TABLET_BANNER = 4,
	SMART_BANNER = 5,
};
