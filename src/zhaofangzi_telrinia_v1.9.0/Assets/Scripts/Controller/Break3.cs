public class Break3 : Break1 {
}
