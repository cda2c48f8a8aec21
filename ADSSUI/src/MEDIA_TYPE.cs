namespace ADSSUI
{
	/// <summary>
	/// Describes MEDIA_TYPE of Windows.
	/// </summary>
	public enum MEDIA_TYPE 
	{ 
		/// <summary>Format is unknown</summary>
		Unknown = 0,
		/// <summary>5.25" , 1.2Mb  , 512 bytes/sector</summary>
		F5_1Pt2_512 = 1,
		/// <summary>3.5"  , 1.44Mb , 512 bytes/sector</summary>
		F3_1Pt44_512 = 2,
		/// <summary>3.5"  , 2.88Mb , 512 bytes/sector</summary>
		F3_2Pt88_512 = 3,
		/// <summary>3.5"  , 20.8Mb , 512 bytes/sector</summary>
		F3_20Pt8_512 = 4,	
		/// <summary>3.5"  , 720Kb  , 512 bytes/sector</summary>
		F3_720_512   = 5,	
		/// <summary>5.25" , 360Kb  , 512 bytes/sector</summary>
		F5_360_512   = 6,	
		/// <summary>5.25" , 320Kb  , 512 bytes/sector</summary>
		F5_320_512   = 7,	
		/// <summary>5.25" , 320Kb  , 1024 bytes/sector</summary>
		F5_320_1024  = 8,
		/// <summary>5.25" , 180Kb  , 512 bytes/sector</summary>
		F5_180_512 = 9,	    
		/// <summary>5.25" , 160Kb  , 512 bytes/sector</summary>
		F5_160_512 = 10,   
		/// <summary>Removable media other than floppy</summary>
		RemovableMedia = 11, 
		/// <summary>Fixed hard disk media</summary>
		FixedMedia = 12,    
		/// <summary>3.5"  , 120M Floppy</summary>
		F3_120M_512 = 13,	
		/// <summary> 3.5" , 640KB
		F3_640_512	= 14,
		/// <summary> 5.25" , 640KB
		F5_640_512	= 15,
		/// <summary> 5.25" , 720KB
		F5_720_512	= 16,
		/// <summary> 3.5" , 1.2MB
		F3_1Pt2_512	= 17,
		/// <summary> 3.5" , 1.23MB
		F3_1Pt23_1024 = 18,
		/// <summary> 5.25" , 1.23MB
		F5_1Pt23_1024 = 19 ,
		/// <summary> 3.5" , 128MB MO
		F3_128Mb_512	= 20,
		/// <summary> 3.5" , 230MB MO
		F3_230Mb_512	= 21,
		/// <summary> 8" , 256KB SSSD
		F8_256_128		= 22,
		/// <summary> 3.5", 200M Floppy (HiFD)
		F3_200Mb_512	= 23,
		F3_240M_512		= 24,
		F3_32M_512		= 25
	}
}
