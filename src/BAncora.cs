using System;

/// <summary>
/// Anchor cube that joins beams; a piece itself, so it holds meu_mirror and, named "A1",
/// registers as BGlobais.conector while hovered.
/// </summary>
[Serializable]
public class BAncora : BPeca
{
}
