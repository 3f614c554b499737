using UnityEngine;

/// <summary>
/// Male kind: it lives, eats and mates as the base creature does.
/// </summary>
public class MaleTriopController : BasicTriopController {
}
