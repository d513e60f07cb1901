/*
 * Holds a shared Portuguese error text for a screen that failed to display.
 */
namespace ValdeDor
{
    public static class Messages
    {
        public static string ERR_SHOW_VIEW = "Não foi possível concluir a exibição desta tela. Tente novamente.";
    }
}
