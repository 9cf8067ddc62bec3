/*
 * Groups English developer-mode notes and Spanish texts for a live audio translation stream,
 * covering status messages, button labels and a notification line. As const fields, they are
 * copied into callers when compiled, so a change only reaches other assemblies after those are
 * rebuilt.
 */
namespace MobileApp.Shared.Strings;

public class CydeRoStrings {

	/// <summary>
	/// Both developer strings are in English, and both say the feature stays enabled whatever the
	/// live flag reports.
	/// </summary>
	public const string TRANSLATION_LIVE_DEVELOPER = "API returned translation live, and enabled either way due to developer mode being on.";
	public const string TRANSLATION_NOT_LIVE_DEVELOPER = "API returned translation IS NOT live, but enabled anyway due to developer mode being on.";

	public const string TRANSLATION_LIVE = "La traducción de audio en español está disponible para escuchar. Toque a continuación para empenzar a transmitir.";
	public const string TRANSLATION_NOT_LIVE = "Actualmente no hay traducción en español. Por favor, vuelva más tarde.";

	/// <summary>
	/// TAP_TO_CONNECT and BEGIN_STREAMING_BUTTON_LABEL hold the same text but are separate
	/// constants, so editing one leaves the other unchanged.
	/// </summary>
	public const string TAP_TO_CONNECT = "Iniciar";

	public const string SELECT_CAMPUS_ES = "Selecciona tu ubicación.";
	public const string CAMPUS_COMING_SOON_ES = "Más ubicaciones próximamente.";

	/// <summary>
	/// The connecting and Wi-Fi texts put a network name in escaped double quotes, so keep the
	/// backslash escapes when editing them.
	/// </summary>
	public const string CONNECTING_ES = "Buscando la traducción al español en vivo de nuestro servicio. Por favor, asegúrese de estar conectado a nuestro Wifi gratuito \"MIDARIA Guest\".";

	public const string BEGIN_STREAMING_ES = "Listo para jugar la traducción al español en vivo de nuestro servicio.";
	public const string STOP_STREAMING_ES = "Estás escuchando la traducción al español en vivo de nuestro servicio.";
	public const string CONNECT_TO_WIFI_ES = "Para escuchar la traducción al español en vivo de nuestro servicio, conéctese a nuestro Wifi gratuito \"MIDARIA Guest\".";

	public const string STREAMING_DEAD_FRIENDLY_ES = "Gracias por escuchar la traducción al español en vivo de nuestro servicio.";
	public const string STREAMING_DEAD_RESTART_ES = "Reinicie la aplicación para escuchar la traducción al español en vivo de nuestro servicio.";

	public const string BEGIN_STREAMING_BUTTON_LABEL = "Iniciar";
	public const string STOP_STREAMING_BUTTON_LABEL = "Terminar";
	public const string TRY_AGAIN_STREAMING_BUTTON_LABEL = "Reintentar";

	public const string NOTIFICATION_TEXT = "Traducción al español en vivo";

	public const string PLAY_BUTTON_LABEL = "Reproducir";
	public const string PAUSE_BUTTON_LABEL = "Pausa";

}
