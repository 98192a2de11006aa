<html><head><title>strife/personal_ranking</title></head><body><h1>strife/personal_ranking</h1><p><a href="/strife/personal_ranking.php?close=true">Close</a></p></body></html>
