<html><head><title>war/personal_ranking</title></head><body><h1>war/personal_ranking</h1><p><a href="/war/personal_ranking.php?close=true">Close</a></p></body></html>
